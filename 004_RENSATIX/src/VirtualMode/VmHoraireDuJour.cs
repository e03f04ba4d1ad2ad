/*
 * Models one row of a schedule grid and loads such rows from MySQL for livraison, installation,
 * cueillette and rendezvous assignations, either from the current database, from another database
 * given by name and address, or from another database through a web API. Each loader first adds
 * placeholder rows for agenda_bloquer periods and provider unavailability, then the occurrence
 * rows, and TypeDeLigne tells the three kinds apart. Rows are read by column position, so every
 * SELECT that feeds a reader must keep the column order the reading code expects. Instance methods
 * write single edits back: the doc_remis flag, routing order or deletion, and the completion
 * status, which also recomputes the linked delivery's status. Language comes from
 * Langue.IsAnglais() unless the caller passes it in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Text;
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Entites;

namespace RENSATIX.VirtualMode
{
    /// <summary>
    /// Holds public fields rather than properties. The loaders below fill them by column position,
    /// and the web API loader fills them by deserializing JSON, so field names are part of that
    /// JSON contract.
    /// </summary>
    public class VmHoraireDuJour
    {
        
        /// <summary>
        /// Comes from ass.noreference. It is 0 on agenda and unavailability rows, like
        /// IdAssignation and IdOccurence, because those queries select literal zeros.
        /// </summary>
        public int Reference;

        /// <summary>
        /// Key of installationoccurence. UpdateComplete writes the statut of the row with this id.
        /// </summary>
        public int IdOccurence;

        /// <summary>
        /// Id of the assignation that groups occurrences. GetLstDateConnexe takes this value to
        /// list every date of the assignation.
        /// </summary>
        public int IdAssignation;

        /// <summary>
        /// Routing order from routage_detail. Only the livraison loaders read it, and it stays 0
        /// when that column is null. UpdateOrdreDtlRoutage writes it back.
        /// </summary>
        public int Ordre;

        /// <summary>
        /// idroutage_detail, or 0 when the occurrence has no routing row, because the query wraps
        /// it in ifnull. DeleteDtlRoutage and UpdateOrdreDtlRoutage both key on this value.
        /// </summary>
        public int IdDtlRoutage;

        /// <summary>
        /// Filled only by RemplirListLivraison, from c.idclient.
        /// </summary>
        public int IdClient;

        /// <summary>
        /// Raw occ.statut id. It is kept even when the displayed status text comes from the
        /// delivery's status. RemplirListLivraison compares it to the ids of status numbers 5 and
        /// 6.
        /// </summary>
        public int IdStatut;

        /// <summary>
        /// Set from occ.ordre. The livraison query sorts on ifnull(r.ordre, occ.ordre), so this
        /// value decides the order of rows that have no routing order.
        /// </summary>
        public int OrdreLivraison;

        /// <summary>
        /// When a delivery is linked, its status text wins over the occurrence's status text.
        /// Placeholder rows get an uppercase label in the current language instead.
        /// </summary>
        public string StatutFr;

        public string StatutAn;

        /// <summary>
        /// HTML colour string, turned into a Color by ToCouleurStatut.
        /// </summary>
        public string StatutCouleur;

        public string Client;

        public string Vendeur;

        /// <summary>
        /// Provider sort keys joined with ';' by group_concat, so an occurrence with two providers
        /// holds two keys. It is null when no provider is joined, because the read is guarded by
        /// IsDBNull.
        /// </summary>
        public string CodeFS;

        /// <summary>
        /// Provider names, using nom_affichage when it is set, in the same order and with the same
        /// ';' separator as CodeFS.
        /// </summary>
        public string NomFS;

        public string ModeLivraisonFr;

        public string ModeLivraisonAn;

        /// <summary>
        /// HTML colour string from mode_livraison, turned into a Color by ToCouleurModeLivraison.
        /// It is '' when the occurrence has no delivery mode.
        /// </summary>
        public string ModeLivraisonCouleur;

        /// <summary>
        /// Vehicle name, reached through routage_detail and then routage. It is '' when the
        /// delivery has no routing.
        /// </summary>
        public string Vehicule;

        /// <summary>
        /// Numero of the linked delivery. RemplirListLivraison stores '' when there is none, while
        /// the other loaders leave it null. UpdateComplete and UpdateDirectivePlanRemis both key on
        /// it.
        /// </summary>
        public string Livraison;

        /// <summary>
        /// Built as "adresse, ville code_postal". The installation loader replaces it with ExpediaA
        /// whenever ExpediaA is not blank.
        /// </summary>
        public string AdresseClient;

        /// <summary>
        /// The transaction's expedie_a1 and expedie_a2 joined by a space. GetLstDateConnexe also
        /// appends expedie_a3 and expedie_a4.
        /// </summary>
        public string ExpediaA;

        /// <summary>
        /// Starts as the occurrence comment, or as the agenda or unavailability text on placeholder
        /// rows. Every loader replaces it with the delivery comment when that comment is not blank.
        /// </summary>
        public string Commentaire;

        public string Succursale;

        public string Heure;

        /// <summary>
        /// Holds l.heures_reserve_ascenseur when the delivery has one, otherwise
        /// occ.strtemps_reserve. It is '' on placeholder rows.
        /// </summary>
        public string StrTempsReserve;

        /// <summary>
        /// Colour of the horaire category, reached through horaire_detail_occurence, horaire_detail
        /// and horaire. It is '' when the occurrence is not in any horaire.
        /// </summary>
        public string CouleurCategorie;

        /// <summary>
        /// Both NbreUnites and Etages come straight from the linked livraisons row and stay null
        /// when there is no delivery or the value is null.
        /// </summary>
        public string NbreUnites;

        public string Etages;

        /// <summary>
        /// doc_remis of the linked delivery as a bool, where any non-zero value is true. It stays
        /// false when there is no delivery.
        /// </summary>
        public bool DirectePlanRemis;

        public bool Itineraire;

        /// <summary>
        /// True when the same assignation has at least one other occurrence. The query counts occ2
        /// rows with the same idassignation and a different id, so an assignation with three
        /// occurrences gives 2, which converts to true.
        /// </summary>
        public bool DateConnexe;

        /// <summary>
        /// Filled only by the livraison loaders, from a 0/1 flag the query computes from the status
        /// numbers. UpdateComplete branches on it.
        /// </summary>
        public bool Complete;

        /// <summary>
        /// Set on rows loaded from another database. The direct-connection loaders set it to true,
        /// and RemplirListLivraison copies it from its parameter.
        /// </summary>
        public bool AutreCompagnie;

        public bool ReporteAnnule;

        /// <summary>
        /// Cast from the SMALLINT alias TR. The livraison queries take routage_detail.temps_reserve
        /// before occ.TempsReserve.
        /// </summary>
        public InstallationTemps TempsReserve;

        /// <summary>
        /// Taken from the column aliased Type: 0 for agenda rows, 1 for unavailability rows and 2
        /// for occurrence rows.
        /// </summary>
        public TypeLigne TypeDeLigne;

        /// <summary>
        /// Read from occ.date by the loaders that select it. Placeholder rows select null there, so
        /// Date keeps default(DateTime) for them.
        /// </summary>
        public DateTime Date; //Cette date pour les Livraisons lorsque la plage horaire est
        //la même pour plusieures livraisons.
        public DateTime DateDebutRV; //RendezVous si Crm

        /// <summary>
        /// Lieu comes from crv.lieu_rencontre and DateDebutRV from crv.date_rv. When rendezvous
        /// notes are not joined, the queries substitute '' and '1111-11-11', so neither column is
        /// null when read.
        /// </summary>
        public string Lieu; //Rendez vous

        /// <summary>
        /// Filled only by the installation loaders, cast from ass.disposition_materiel.
        /// </summary>
        public InstallationAssignation.DispositionMateriel DispositionDuMateriel;

        /// <summary>
        /// Maps TempsReserve to fixed French or English text. A null isAnglais falls back to
        /// Langue.IsAnglais(). Any value the switch does not name, such as a number outside the
        /// enum that was cast from the database, renders as None or Aucun, the same as
        /// InstallationTemps.Aucun.
        /// </summary>
        public string TempsReserveToString(bool? isAnglais = null)
        {
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            switch (TempsReserve)
            {
                case InstallationTemps.ApresMidi:
                    if ((bool)isAnglais)
                        return "Afternoon";

                    return "Après-midi";
                case InstallationTemps.Aucun:
                    if ((bool)isAnglais)
                        return "None";

                    return "Aucun";
                case InstallationTemps.AvantMidi:
                    if ((bool)isAnglais)
                        return "Before noon";

                    return "Avant-midi";
                case InstallationTemps.JourneeComplete:
                    if ((bool)isAnglais)
                        return "Full day";

                    return "Journée complète";
                case InstallationTemps.DansLaJournee:
                    if ((bool)isAnglais)
                        return "During the day";

                    return "Durant la journée";
                default:
                    if ((bool)isAnglais)
                        return "None";
                    else
                        return "Aucun";
            }
        }

        /// <summary>
        /// Same mapping as TempsReserveToString, but static and taking any InstallationTemps value,
        /// so a caller can label a time slot without an instance. The two switches repeat the same
        /// texts, so a new enum value needs a case in both.
        /// </summary>
        public static string TempsReserveToString2(InstallationTemps temps, bool? isAnglais = null)
        {
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            switch (temps)
            {
                case InstallationTemps.ApresMidi:
                    if ((bool)isAnglais)
                        return "Afternoon";

                    return "Après-midi";
                case InstallationTemps.Aucun:
                    if ((bool)isAnglais)
                        return "None";

                    return "Aucun";
                case InstallationTemps.AvantMidi:
                    if ((bool)isAnglais)
                        return "Before noon";

                    return "Avant-midi";
                case InstallationTemps.JourneeComplete:
                    if ((bool)isAnglais)
                        return "Full day";

                    return "Journée complète";
                case InstallationTemps.DansLaJournee:
                    if ((bool)isAnglais)
                        return "During the day";

                    return "Durant la journée";
                default:
                    if ((bool)isAnglais)
                        return "None";
                    else
                        return "Aucun";
            }
        }

        /// <summary>
        /// Parses StatutCouleur with ColorTranslator.FromHtml, which accepts forms such as
        /// "#RRGGBB" and known colour names; for example "#00FF00" gives green. A malformed string
        /// makes the call throw.
        /// </summary>
        public Color ToCouleurStatut()
        {
            return ColorTranslator.FromHtml(StatutCouleur);
        }

        /// <summary>
        /// Same parsing as ToCouleurStatut, applied to ModeLivraisonCouleur.
        /// </summary>
        public Color ToCouleurModeLivraison()
        {
            return ColorTranslator.FromHtml(ModeLivraisonCouleur);
        }

        /// <summary>
        /// Writes DirectePlanRemis into livraisons.doc_remis for the delivery whose numero equals
        /// Livraison. Nothing is updated when no delivery has that numero.
        /// </summary>
        public void UpdateDirectivePlanRemis()
        {
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@numero", MySqlDbType.String).Value = Livraison;
                // Convert.ToInt16 on a bool yields 1 for true and 0 for false, which matches how
                // the loaders read doc_remis back through Convert.ToBoolean.
                cmd.Parameters.Add("@remis", MySqlDbType.Int16).Value = Convert.ToInt16(DirectePlanRemis);
                cmd.CommandText = "update livraisons set doc_remis = @remis where numero = @numero;";
                // The connection opens only after the command is fully built and closes right
                // after the single statement. The using block then disposes the Connexion.
                connexion.MySqlConnexion.Open();
                cmd.ExecuteNonQuery();
                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Deletes the routage_detail row identified by IdDtlRoutage, which is the row that ties
        /// this delivery and occurrence to a routage. The loaders store 0 here when the occurrence
        /// had no routing row.
        /// </summary>
        public void DeleteDtlRoutage()
        {
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDtlRoutage;
                cmd.CommandText = "delete from routage_detail where idroutage_detail = @idDtl;";
                connexion.MySqlConnexion.Open();
                cmd.ExecuteNonQuery();
                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Saves Ordre into routage_detail.ordre for the row IdDtlRoutage. The caller must set
        /// Ordre on the instance before calling this.
        /// </summary>
        public void UpdateOrdreDtlRoutage()
        {
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDtlRoutage;
                cmd.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                cmd.CommandText = "update routage_detail set ordre = @ordre where idroutage_detail = @idDtl;";
                connexion.MySqlConnexion.Open();
                cmd.ExecuteNonQuery();
                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Runs in two phases. First it sets the occurrence's statut from Complete and Livraison.
        /// Then, if a delivery is linked, it recomputes that delivery's status by comparing shipped
        /// and delivered quantities line by line and saves it through
        /// Livraisons.UpdateStatutEtDate.
        /// </summary>
        public void UpdateComplete()
        {
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = IdOccurence;

                // Complete wins; otherwise a linked delivery gives status number 4, and no
                // delivery gives number 1. Each number is looked up in the cached
                // LstStatutInstallation, so the statut column receives that entry's Id, not the
                // number itself.
                if (Complete)
                    cmd.Parameters.Add("@statut", MySqlDbType.Int32).Value =
                        Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9)
                            .Id; //Complète
                else if (!string.IsNullOrWhiteSpace(Livraison))
                    cmd.Parameters.Add("@statut", MySqlDbType.Int32).Value =
                        Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4)
                            .Id; //Livraison en cours
                else
                    cmd.Parameters.Add("@statut", MySqlDbType.Int32).Value =
                        Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1)
                            .Id; //À planifier

                // The occurrence update runs on its own connection, which closes before the
                // delivery recomputation opens any other access.
                cmd.CommandText = "update installationoccurence set statut = @statut where id = @idOcc;";
                connexion.MySqlConnexion.Open();
                cmd.ExecuteNonQuery();
                connexion.MySqlConnexion.Close();
            }


            // The delivery phase is skipped when Livraison is null or blank, so an occurrence
            // without a delivery only gets the status written above.
            if (!string.IsNullOrWhiteSpace(Livraison))
            {
                // Loads the delivery by numero to get the IdLivraison that the quantity lookups
                // below need.
                var liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(Livraison);
                if (Complete)
                {
                    ///Dans le cas d'un chargement, si aucune qté sur la livraison complète -> par rescanner -> lié la liv à l'autre commande.
                    ///S'il reste une différence sur la commande initiale -> non expédié à compléter.
                    var lstStatut = new List<TypeEntite>();
                    // Each processed line (traite) of the delivery is checked. The line's
                    // non-shipped record, found by delivery, transaction line and branch, has its
                    // real shipped quantity compared with the quantity delivered for that
                    // transaction line. Lines without a non-shipped record add nothing to
                    // lstStatut.
                    foreach (var traite in LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(liv.IdLivraison))
                    {
                        var nonExp = LivraisonsLocalisation.Traite.GetNonExp(liv.IdLivraison,
                            traite.IdLigneTransaction, traite.IdSuccursale);
                        var qteLivre = LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraison(
                            traite.IdLigneTransaction, liv.IdLivraison);
                        if (nonExp == null)
                        {
                        }
                        else if (Convert.ToDecimal(nonExp.QteReelleExpedie) < qteLivre)
                            lstStatut.Add(Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10));
                        else
                            lstStatut.Add(Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9));
                    }

                    var idEntite = 0;
                    // A single line with status 10 is enough to make the delivery status 10.
                    // Otherwise, including when no line added a status, it becomes 9.
                    if (lstStatut.Count(s => s.Numero == 10) > 0)
                        idEntite = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10)
                            .Id; //Liv en cours + Non exp à compléter
                    else

                        idEntite = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9)
                            .Id; //Complété -> Aucun non exp précédemment.

                    // The other arguments are zeros and new DateTime(1, 1, 1), which equals
                    // DateTime.MinValue. The source passed is SuiviHoraire.Provenance.horaire.
                    Livraisons.UpdateStatutEtDate(liv.IdLivraison, idEntite, 0, new DateTime(1, 1, 1), 0,
                        new DateTime(1, 1, 1), SuiviHoraire.Provenance.horaire, false, 0);
                }
                else
                {
                    // Same per-line walk for an occurrence that is not complete, but with status 7
                    // for a shortfall and 4 otherwise. Lines without a non-shipped record are
                    // again skipped.
                    var lstStatut = new List<TypeEntite>();
                    foreach (var traite in LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(liv.IdLivraison))
                    {
                        var nonExp = LivraisonsLocalisation.Traite.GetNonExp(liv.IdLivraison,
                            traite.IdLigneTransaction, traite.IdSuccursale);
                        var qteLivre = LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraison(
                            traite.IdLigneTransaction, liv.IdLivraison);
                        if (nonExp != null)
                        {
                            if (Convert.ToDecimal(nonExp.QteReelleExpedie) < qteLivre)
                                lstStatut.Add(Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7));
                            else
                                lstStatut.Add(Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4));
                        }
                    }

                    var idEntite = 0;
                    // Any line with status 7 makes the delivery 7. Otherwise, including when the
                    // list is empty, it becomes 4.
                    if (lstStatut.Count(s => s.Numero == 7) > 0)
                        idEntite = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7)
                            .Id; //Liv en cours + Non exp à compléter
                    else
                        idEntite = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4)
                            .Id; //Liv en cours -> Aucun non exp précédemment.

                    Livraisons.UpdateStatutEtDate(liv.IdLivraison, idEntite, 0, new DateTime(1, 1, 1), 0,
                        new DateTime(1, 1, 1), SuiviHoraire.Provenance.horaire, false, 0);
                }
            }
        }

        /// <summary>
        /// Reads installation-layout rows by position until the reader is exhausted and appends
        /// them to lst, so a caller can feed several result sets into one list, in order. The
        /// layout has 26 columns (0 to 25): 13 holds TempsReserve, 14 the delivery numero, 16 the
        /// comment, 21 the row type, 23 the delivery comment, and 24 and 25 units and floors. The
        /// reader is not closed here; each caller disposes it before reusing the command.
        /// </summary>
        static private void RemplirListInstallation(MySqlDataReader reader, List<VmHoraireDuJour> lst, bool isAnglais)
        {
            while (reader.Read())
            {
                var vmHoraireDuJour = new VmHoraireDuJour();
                vmHoraireDuJour.IdAssignation = reader.GetInt32(0);
                vmHoraireDuJour.IdOccurence = reader.GetInt32(1);
                vmHoraireDuJour.Reference = reader.GetInt32(2);
                // Columns read with plain GetString must not be null, which is why the queries
                // wrap them in ifnull or select '' literals on placeholder rows. Columns that can
                // be null (8, 9, 14, 15, 24 and 25) are guarded with IsDBNull.
                vmHoraireDuJour.StatutFr = reader.GetString(3);
                vmHoraireDuJour.StatutAn = reader.GetString(4);
                vmHoraireDuJour.StatutCouleur = reader.GetString(5);
                vmHoraireDuJour.Client = reader.GetString(6);
                vmHoraireDuJour.Vendeur = reader.GetString(7);
                if (!reader.IsDBNull(8)) vmHoraireDuJour.CodeFS = reader.GetString(8);
                if (!reader.IsDBNull(9)) vmHoraireDuJour.NomFS = reader.GetString(9);
                vmHoraireDuJour.ModeLivraisonFr = reader.GetString(10);
                vmHoraireDuJour.ModeLivraisonAn = reader.GetString(11);
                vmHoraireDuJour.ModeLivraisonCouleur = reader.GetString(12);
                // TempsReserve and TypeDeLigne are cast directly from SMALLINT values. A number
                // outside either enum still casts without an error.
                vmHoraireDuJour.TempsReserve = (InstallationTemps)reader.GetInt16(13);
                if (!reader.IsDBNull(14)) vmHoraireDuJour.Livraison = reader.GetString(14);
                // Convert.ToBoolean on an Int16 is true for any non-zero value.
                if (!reader.IsDBNull(15)) vmHoraireDuJour.DirectePlanRemis = Convert.ToBoolean(reader.GetInt16(15));
                vmHoraireDuJour.Commentaire = reader.GetString(16);
                vmHoraireDuJour.Succursale = reader.GetString(17);
                vmHoraireDuJour.DateConnexe = Convert.ToBoolean(reader.GetInt32(18));
                vmHoraireDuJour.IdStatut = reader.GetInt32(19);
                vmHoraireDuJour.StrTempsReserve = reader.GetString(20);
                vmHoraireDuJour.TypeDeLigne = (VmHoraireDuJour.TypeLigne)reader.GetInt16(21);
                vmHoraireDuJour.CouleurCategorie = reader.GetString(22);

                // The delivery comment replaces the occurrence comment only when it is not blank;
                // otherwise the comment from column 16 stays.
                var commentaireLivraison = reader.GetString(23);
                if (!string.IsNullOrWhiteSpace(commentaireLivraison))
                    vmHoraireDuJour.Commentaire = commentaireLivraison;

                if (!reader.IsDBNull(24)) vmHoraireDuJour.NbreUnites = reader.GetString(24);
                if (!reader.IsDBNull(25)) vmHoraireDuJour.Etages = reader.GetString(25);

                // Placeholder rows get an uppercase label in the current language only. For
                // example, a nondisponible row with isAnglais false gets StatutFr "INDISPONIBLE"
                // and keeps StatutAn as the '' its query selected. Occurrence rows (horaire) keep
                // the status texts from the database.
                if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && isAnglais)
                    vmHoraireDuJour.StatutAn = "Suspended".ToUpper();
                else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && !isAnglais)
                    vmHoraireDuJour.StatutFr = "Suspendu".ToUpper();
                else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && isAnglais)
                    vmHoraireDuJour.StatutAn = "Unavailable".ToUpper();
                else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && !isAnglais)
                    vmHoraireDuJour.StatutFr = "Indisponible".ToUpper();

                lst.Add(vmHoraireDuJour);
            }
        }

        /// <summary>
        /// Livraison-layout counterpart of RemplirListInstallation, with 37 columns (0 to 36), used
        /// for the agenda, unavailability and occurrence queries of both livraison loaders.
        /// autreCompagnie is copied onto every row. lstStatutIns supplies the ids of status numbers
        /// 5 and 6 for ReporteAnnule, so the caller passes the status list of the database the rows
        /// came from.
        /// </summary>
        static private void RemplirListLivraison(MySqlDataReader reader, List<VmHoraireDuJour> lst, bool autreCompagnie,
            bool isAnglais, List<TypeEntite> lstStatutIns)
        {
            while (reader.Read())
            {
                var vmHoraireDuJour = new VmHoraireDuJour();
                vmHoraireDuJour.IdAssignation = reader.GetInt32(0);
                vmHoraireDuJour.IdOccurence = reader.GetInt32(1);
                vmHoraireDuJour.Reference = reader.GetInt32(2);
                vmHoraireDuJour.StatutFr = reader.GetString(3);
                vmHoraireDuJour.StatutAn = reader.GetString(4);
                vmHoraireDuJour.StatutCouleur = reader.GetString(5);
                vmHoraireDuJour.Client = reader.GetString(6);
                vmHoraireDuJour.Vendeur = reader.GetString(7);
                if (!reader.IsDBNull(8)) vmHoraireDuJour.CodeFS = reader.GetString(8);
                if (!reader.IsDBNull(9)) vmHoraireDuJour.NomFS = reader.GetString(9);
                vmHoraireDuJour.ModeLivraisonFr = reader.GetString(10);
                vmHoraireDuJour.ModeLivraisonAn = reader.GetString(11);
                vmHoraireDuJour.ModeLivraisonCouleur = reader.GetString(12);
                vmHoraireDuJour.TempsReserve = (InstallationTemps)reader.GetInt16(13);
                // A missing delivery becomes '' rather than null here, unlike in
                // RemplirListInstallation.
                if (!reader.IsDBNull(14))
                    vmHoraireDuJour.Livraison = reader.GetString(14);
                else
                    vmHoraireDuJour.Livraison = string.Empty;
                if (!reader.IsDBNull(15)) vmHoraireDuJour.DirectePlanRemis = Convert.ToBoolean(reader.GetInt16(15));
                vmHoraireDuJour.AdresseClient = reader.GetString(16);
                if (!reader.IsDBNull(17)) vmHoraireDuJour.ExpediaA = reader.GetString(17);
                vmHoraireDuJour.Commentaire = reader.GetString(18);
                vmHoraireDuJour.Succursale = reader.GetString(19);
                vmHoraireDuJour.DateConnexe = Convert.ToBoolean(reader.GetInt32(20));
                // The query's ifnull(r.ordre, null) still yields null without a routing row, so
                // Ordre then keeps 0.
                if (!reader.IsDBNull(21)) vmHoraireDuJour.Ordre = reader.GetInt32(21);
                vmHoraireDuJour.Vehicule = reader.GetString(22);
                // The query wraps this column in ifnull(..., 0), so a non-routed occurrence reads
                // as IdDtlRoutage 0.
                vmHoraireDuJour.IdDtlRoutage = reader.GetInt32(23);
                vmHoraireDuJour.IdClient = reader.GetInt32(24);
                vmHoraireDuJour.IdStatut = reader.GetInt32(25);
                vmHoraireDuJour.StrTempsReserve = reader.GetString(26);
                // 0/1 flag computed in SQL from the status numbers; placeholder rows select 0, so
                // their Complete is false.
                vmHoraireDuJour.Complete = Convert.ToBoolean(reader.GetInt16(27));
                vmHoraireDuJour.TypeDeLigne = (VmHoraireDuJour.TypeLigne)reader.GetInt16(28);
                vmHoraireDuJour.OrdreLivraison = reader.GetInt32(29);
                // Column 30, OrdreGlobal, only serves the ORDER BY and is not read; the category
                // colour starts at 31.
                vmHoraireDuJour.CouleurCategorie = reader.GetString(31);

                var commentaireLivraison = reader.GetString(32);
                if (!reader.IsDBNull(33)) vmHoraireDuJour.Date = reader.GetDateTime(33);
                if (!reader.IsDBNull(34)) vmHoraireDuJour.NbreUnites = reader.GetString(34);
                if (!reader.IsDBNull(35)) vmHoraireDuJour.Etages = reader.GetString(35);
                // Column 36, which is h.lieu in the occurrence queries and null on placeholder
                // rows, replaces ExpediaA only when it is not blank and differs from AdresseClient
                // ignoring case. A value equal to the address except for letter case leaves
                // ExpediaA as read from column 17. When AdresseClient is blank, this column is
                // ignored.
                if (!reader.IsDBNull(36))
                {
                    var expedia = reader.GetString(36);
                    if (!string.IsNullOrWhiteSpace(vmHoraireDuJour.AdresseClient) &&
                        expedia.ToLower() != vmHoraireDuJour.AdresseClient.ToLower() &&
                        !string.IsNullOrWhiteSpace(expedia)) vmHoraireDuJour.ExpediaA = expedia;
                }

                if (!string.IsNullOrWhiteSpace(commentaireLivraison))
                    vmHoraireDuJour.Commentaire = commentaireLivraison;


                vmHoraireDuJour.AutreCompagnie = autreCompagnie;
                // Status numbers 5 and 6 are looked up in lstStatutIns on every row, and a match
                // on either id marks the row ReporteAnnule.
                if (lstStatutIns.Find(s => s.Numero == 5).Id == vmHoraireDuJour.IdStatut ||
                    lstStatutIns.Find(s => s.Numero == 6).Id == vmHoraireDuJour.IdStatut)
                {
                    vmHoraireDuJour.ReporteAnnule = true;
                }

                if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && isAnglais)
                    vmHoraireDuJour.StatutAn = "Suspended".ToUpper();
                else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && !isAnglais)
                    vmHoraireDuJour.StatutFr = "Suspendu".ToUpper();
                else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && isAnglais)
                    vmHoraireDuJour.StatutAn = "Unavailable".ToUpper();
                else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && !isAnglais)
                    vmHoraireDuJour.StatutFr = "Indisponible".ToUpper();

                lst.Add(vmHoraireDuJour);
            }
        }

        /// <summary>
        /// Builds the livraison schedule for date, or for date through au when au is given. It runs
        /// three queries on one open connection and appends their rows in this order: agenda blocks
        /// with a livraison comment or suspension, provider unavailability, then occurrences. All
        /// three return the 37-column layout RemplirListLivraison reads, so the placeholder queries
        /// pad the unused columns with 0, '' or null. noClient, idVendeur, idFs and
        /// lstTypesInstallateur narrow only the occurrence query.
        /// </summary>
        static public List<VmHoraireDuJour> GetLstHoraireLivraison(DateTime date, bool affDateAnnule, int idFs,
            string noClient, int idVendeur, List<TypeEntite> lstTypesInstallateur, DateTime? au = null)
        {
            var lst = new List<VmHoraireDuJour>();
            ///Liste des événements agenda bloqué.
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;

                // @au is bound only when au is given, and only then are query fragments that
                // reference it appended.
                if (au != null)
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = ((DateTime)au).Date;

                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;


                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)InstallationAssignation.Type.livraison;
                // @ann and @rep hold the ids of status numbers 5 and 6. They are used further down
                // to hide those occurrences unless affDateAnnule is set.
                cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation
                    .Find(s => s.Numero == 5)
                    .Id;
                cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation
                    .Find(s => s.Numero == 6)
                    .Id;

                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', '', '', '', '', '', 0 TR, '', 0, '', '', ab.commentaire, '', 0, 0 Ordre, '', 0, 0, 0, '', 0, 0 Type,0 OrdreLivraison,0 OrdreGlobal,'','',null,null,null,null from agenda_bloquer as ab where ";


                // For a single day, a block is returned when its du-to-au span contains date. For
                // a range, only blocks lying wholly inside date to au are returned; for example, a
                // block from the 1st to the 5th is not returned for a range from the 3rd to the
                // 10th, because its du comes before date.
                if (au == null)
                    cmd.CommandText += "date(@date) >= date(ab.du) and date(@date) <= date(ab.au) ";
                else
                    cmd.CommandText += "date(ab.du) >= date(@date) and date(ab.au) <= date(@au) ";

                cmd.CommandText +=
                    "and (ab.commentaire_livraison = 1 or suspendre_livraison = 1);";
                connexion.MySqlConnexion.Open();
                var reader = cmd.ExecuteReader();

                // The connection is opened just above, before the first ExecuteReader. Each reader
                // is closed before the next ExecuteReader because a MySQL connection can have only
                // one open reader at a time.
                RemplirListLivraison(reader, lst, false, Langue.IsAnglais(), Singleton.GetInstance.LstStatutInstallation);
                reader.Close();
                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', fs.cle_tri, ifnull(fs.nom_affichage, fs.nom), '', '', '', 0 TR, '', 0, '', '', d.raison, '', 0, 0 Ordre, '', 0, 0, 0, '', 0, 1 Type,0 OrdreLivraison,0 OrdreGlobal,'','',null,null,null,null from disponibilite as d join fournisseur_s as fs on fs.idfournisseur = d.idfournisseurservice where ";

                if (au == null)
                    cmd.CommandText += "date(@date) >= date(d.datedebut) and date(@date) <= date(d.datefin);";
                else
                    cmd.CommandText += "date(d.datedebut) >= date(@date) and date(d.datefin) <= date(@au);";

                reader = cmd.ExecuteReader();

                RemplirListLivraison(reader, lst, false, Langue.IsAnglais(), Singleton.GetInstance.LstStatutInstallation);
                reader.Close();


                // Occurrence query. The status text and colour prefer the delivery's status
                // (tyLiv) over the occurrence's (ty). The client name is nom alone for type_client
                // 1, otherwise prenom and nom. TR takes the routing temps_reserve before the
                // occurrence's, and the correlated subselect counts the assignation's other
                // occurrences for DateConnexe.
                cmd.CommandText =
                    "select ass.id, occ.id, ass.noreference, ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan), ifnull(tyLiv.couleur, ty.couleur), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), group_concat(fs.cle_tri separator ';'), group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), ifnull(ml.francais, ''), ifnull(ml.anglais, ''), ifnull(ml.couleur, ''), ifnull(r.temps_reserve, occ.TempsReserve) TR, l.numero, l.doc_remis, concat(c.adresse, ', ', c.ville, ' ', c.code_postal), concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')), occ.commentaire, s.nom, (select count(occ2.id) from installationoccurence as occ2 where occ2.idassignation = ass.id and occ2.id <> occ.id), ifnull(r.ordre, null), ifnull(v.nom, ''), ifnull(r.idroutage_detail, 0), c.idclient, occ.statut, ifnull(l.heures_reserve_ascenseur,occ.strtemps_reserve), if (ifnull(tyLiv.numero = 9, ty.numero) = '9' or ifnull(tyLiv.numero, ty.numero) = 10, 1, 0), 2 Type,occ.ordre OrdreLivraison, ifnull(r.ordre,occ.ordre) OrdreGlobal,ifnull(hc.couleur,''),ifnull(l.commentaire,''),occ.date,l.nbre_unites,l.etages,h.lieu from installationoccurence as occ join installationassignation as ass on ass.id = occ.idassignation and ass.type = @type ";
                // These filters are appended to the ON clause of the inner assignation join, where
                // they narrow the rows just as a WHERE condition would.
                if (!string.IsNullOrWhiteSpace(noClient))
                {
                    cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = noClient;
                    cmd.CommandText += "and ass.noclient = @noClient ";
                }

                if (idVendeur > 0)
                {
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                    cmd.CommandText += "and ass.idusagervendeur = @idVendeur ";
                }

                // The horaire chain is left-joined, so occurrences outside any horaire still
                // appear, with CouleurCategorie '' and h.lieu null.
                cmd.CommandText +=
                    "join client_s as c on c.numero = ass.noclient join usager as u on u.id = ass.idusagervendeur left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire ";

                // With affDateAnnule set, no idFs and the HoraireTousUsagers permission, providers
                // are left-joined with no filter. Otherwise a user without that permission is
                // restricted to their own IdFournisseurService whatever idFs says, and a user with
                // it is restricted to idFs only when idFs is positive.
                if (affDateAnnule && idFs <= 0 && Auth.Usager.Permissions.HoraireTousUsagers)
                {
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }
                else
                {
                    cmd.CommandText += "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                    if (idFs > 0 || !Auth.Usager.Permissions.HoraireTousUsagers)
                    {
                        if (!Auth.Usager.Permissions.HoraireTousUsagers) cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = Auth.Usager.IdFournisseurService;
                        else if (idFs > 0) cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                        // In this query the provider condition sits in the ON clause of a left
                        // join. It therefore limits which provider rows are joined and
                        // concatenated into CodeFS and NomFS.
                        cmd.CommandText += "and occFs.idfournisseur = @idFs and occFs.idfournisseur is not null ";
                    }

                    // Installer types become an inner join on fournisseur_s, with their ids
                    // appended as literal numbers and joined by OR. Ids 3 and 5 give
                    // "fs.idtype_fournisseur_service = 3 or fs.idtype_fournisseur_service = 5"
                    // inside the parentheses. An empty list keeps a left join with no type
                    // condition.
                    if (lstTypesInstallateur.Count > 0)
                    {
                        cmd.CommandText +=
                            "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur and (";
                        for (var i = 0; i < lstTypesInstallateur.Count; i++)
                            if (i > 0)
                                cmd.CommandText = cmd.CommandText + "or fs.idtype_fournisseur_service = " +
                                                  lstTypesInstallateur[i].Id + " ";
                            else
                                cmd.CommandText = cmd.CommandText + "fs.idtype_fournisseur_service = " +
                                                  lstTypesInstallateur[i].Id + " ";

                        cmd.CommandText += ") ";
                    }
                    else
                    {
                        cmd.CommandText +=
                            "left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                    }
                }

                // A delivery links to an occurrence through either idoccurence or
                // idoccurence_livraison. routage_detail must match both the delivery id (0 when
                // there is no delivery) and the occurrence, and the vehicle is reached through
                // routage.
                cmd.CommandText +=
                    "left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison left join livraisons as l on l.idoccurence = occ.id or l.idoccurence_livraison = occ.id join typeentite as ty on ty.id = occ.statut left join typeentite as tyLiv on tyLiv.id = l.statut left join transactions as t on t.reference = ass.noreference join succursale as s on s.numero = ass.idsuccursale left join routage_detail as r on r.idlivraison = ifnull(l.idlivraisons, 0) and r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage left join vehicule as v on v.idvehicule = rr.idvehicule where ";

                // Occurrences whose own status id is @ann or @rep are excluded unless
                // affDateAnnule is set.
                if (!affDateAnnule)
                    cmd.CommandText +=
                        " ty.id != @ann and ty.id != @rep and ";

                if (au == null)
                    cmd.CommandText += "date(occ.date) = date(@date) ";
                else
                    cmd.CommandText += "date(occ.date) >= date(@date) and date(occ.date) <= date(@au) ";


                // Grouping by occurrence and delivery gives one row per pair, so an occurrence
                // with two linked deliveries appears twice, while several providers collapse into
                // the group_concat lists. Rows sort by TR, then by OrdreGlobal, which is the
                // routing order falling back to occ.ordre.
                cmd.CommandText +=
                    "group by occ.id, l.idlivraisons order by TR,OrdreGlobal;";

                reader = cmd.ExecuteReader();
                RemplirListLivraison(reader, lst, false, Langue.IsAnglais(), Singleton.GetInstance.LstStatutInstallation);
                reader.Close();


                // The connection is closed and the parameters cleared before returning the list;
                // Dispose also releases the command.
                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
                cmd.Dispose();
                return lst;
            }
        }

        /// <summary>
        /// Installation schedule for one day or a date range. Agenda blocks flagged for
        /// installation and provider unavailability are read through RemplirListInstallation, as
        /// 27-column placeholder rows of which 26 are read. Occurrences are then read by the loop
        /// in this method, because their column layout differs. affDateAnnule here only changes the
        /// shape of the provider joins; no status is excluded.
        /// </summary>
        static public List<VmHoraireDuJour> GetLstHoraireInstallation(DateTime date, bool affDateAnnule, int idFs,
            string noClient, int idVendeur, List<TypeEntite> lstTypesInstallateur, DateTime? au = null)

        {
            var lst = new List<VmHoraireDuJour>();
            ///Liste des événements agenda bloqué.
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;

                if (au != null)
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = ((DateTime)au).Date;

                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)InstallationAssignation.Type.installation;
                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', '', '', '', '', '', 0 TR, '', 0, ab.commentaire, '', 0, 0, '', 0 Type,'','',null,null,null from agenda_bloquer as ab where ";


                if (au == null)
                    cmd.CommandText += "date(@date) >= date(ab.du) and date(@date) <= date(ab.au) ";
                else
                    cmd.CommandText += "date(ab.du) >= date(@date) and date(ab.au) <= date(@au) ";
                cmd.CommandText +=
                    "and (ab.commentaire_installation = 1 or ab.suspendre_installation = 1);";
                connexion.MySqlConnexion.Open();

                var reader = cmd.ExecuteReader();

                RemplirListInstallation(reader, lst, Langue.IsAnglais());

                // Disposing the reader frees the connection for the next ExecuteReader on the same
                // command.
                reader.Dispose();

                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', fs.cle_tri, ifnull(fs.nom_affichage, fs.nom), '', '', '', 0 TR, '', 0, d.raison, '', 0, 0, '', 1 Type,'','',null,null,null from disponibilite as d join fournisseur_s as fs on fs.idfournisseur = d.idfournisseurservice where ";

                if (au == null)
                    cmd.CommandText += "date(@date) >= date(d.datedebut) and date(@date) <= date(d.datefin);";
                else
                    cmd.CommandText += "date(d.datedebut) >= date(@date) and date(d.datefin) <= date(@au);";

                reader = cmd.ExecuteReader();
                RemplirListInstallation(reader, lst, Langue.IsAnglais());

                reader.Dispose();

                ///Liste des installation.
                cmd.CommandText =
                    "select ass.id, occ.id, ass.noreference, ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan), ifnull(tyLiv.couleur, ty.couleur), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), group_concat(fs.cle_tri separator ';'), " +
                    "group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), occ.TempsReserve TR, l.numero, l.doc_remis, occ.commentaire, s.nom, (select count(occ2.id) from installationoccurence as occ2 where occ2.idassignation = ass.id and occ2.id<> occ.id), " +
                    "occ.statut, ifnull(l.heures_reserve_ascenseur,occ.strtemps_reserve), ass.disposition_materiel, 2 Type,ifnull(hc.couleur,''),ifnull(l.commentaire,''), concat(c.adresse, ', ', c.ville, ' ', c.code_postal), concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')), occ.date,l.nbre_unites,l.etages from installationoccurence as occ join installationassignation as ass on ass.id = occ.idassignation and ass.type = @type ";
                // The occurrence query set just above returns 27 columns (0 to 26), with TR at 10
                // and ass.disposition_materiel at 18. The client and seller filters appended here
                // join the ON clause of the inner assignation join.
                if (!string.IsNullOrWhiteSpace(noClient))
                {
                    cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = noClient;
                    cmd.CommandText += "and ass.noclient = @noClient ";
                }

                if (idVendeur > 0)
                {
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                    cmd.CommandText += "and ass.idusagervendeur = @idVendeur ";
                }

                cmd.CommandText +=
                    "join client_s as c on c.numero = ass.noclient join usager as u on u.id = ass.idusagervendeur left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire ";

                // Same choice of branch as the livraison loader, but outside the unfiltered branch
                // the occurrence-to-provider join is inner. An occurrence with no provider link is
                // then left out.
                if (affDateAnnule && idFs <= 0 && Auth.Usager.Permissions.HoraireTousUsagers)
                {
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }
                else
                {
                    cmd.CommandText +=
                        "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                    if (idFs > 0 || !Auth.Usager.Permissions.HoraireTousUsagers)
                    {
                        if (!Auth.Usager.Permissions.HoraireTousUsagers)
                            cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = Auth.Usager.IdFournisseurService;
                        else if (idFs > 0) cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                        cmd.CommandText += "and occFs.idfournisseur = @idFs ";
                    }

                    cmd.CommandText +=
                        "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                    // The type condition joins the ON clause of the inner provider join, so an
                    // occurrence whose providers are all of other types drops out.
                    if (lstTypesInstallateur.Count > 0)
                    {
                        cmd.CommandText +=
                            "and (";
                        for (var i = 0; i < lstTypesInstallateur.Count; i++)
                            if (i > 0)
                                cmd.CommandText = cmd.CommandText + "or fs.idtype_fournisseur_service = " +
                                                  lstTypesInstallateur[i].Id + " ";
                            else
                                cmd.CommandText = cmd.CommandText + "fs.idtype_fournisseur_service = " +
                                                  lstTypesInstallateur[i].Id + " ";

                        cmd.CommandText += ") ";
                    }
                }

                cmd.CommandText +=
                    "left join livraisons as l on l.idoccurence = occ.id or l.idoccurence_livraison = occ.id join typeentite as ty on ty.id = occ.statut " +
                    "left join typeentite as tyLiv on tyLiv.id = l.statut join succursale as s on s.numero = ass.idsuccursale " +
                    "left join transactions as t on t.reference = ass.noreference where ";

                // BETWEEN includes both ends, the same bounds as the >= and <= form used by the
                // other loaders.
                if (au == null)
                    cmd.CommandText += "date(occ.date) = date(@date) ";
                else
                    cmd.CommandText += "date(occ.date) between date(@date) and date(@au) ";

                // Grouped by occurrence and delivery like the livraison query, but sorted by TR
                // alone.
                cmd.CommandText +=
                    "group by occ.id, l.idlivraisons order by TR;";

                reader = cmd.ExecuteReader();

                // Reads by the 27-column layout of the query above, not the
                // RemplirListInstallation layout. The placeholder rows are already in lst, so
                // occurrence rows follow them.
                while (reader.Read())
                {
                    var vmHoraireDuJour = new VmHoraireDuJour();
                    vmHoraireDuJour.IdAssignation = reader.GetInt32(0);

                    vmHoraireDuJour.IdOccurence = reader.GetInt32(1);
                    vmHoraireDuJour.Reference = reader.GetInt32(2);
                    vmHoraireDuJour.StatutFr = reader.GetString(3);
                    vmHoraireDuJour.StatutAn = reader.GetString(4);
                    vmHoraireDuJour.StatutCouleur = reader.GetString(5);
                    vmHoraireDuJour.Client = reader.GetString(6);
                    vmHoraireDuJour.Vendeur = reader.GetString(7);
                    if (!reader.IsDBNull(8)) vmHoraireDuJour.CodeFS = reader.GetString(8);
                    if (!reader.IsDBNull(9)) vmHoraireDuJour.NomFS = reader.GetString(9);
                    vmHoraireDuJour.TempsReserve = (InstallationTemps)reader.GetInt16(10);
                    if (!reader.IsDBNull(11)) vmHoraireDuJour.Livraison = reader.GetString(11);
                    if (!reader.IsDBNull(12)) vmHoraireDuJour.DirectePlanRemis = Convert.ToBoolean(reader.GetInt16(12));
                    vmHoraireDuJour.Commentaire = reader.GetString(13);
                    vmHoraireDuJour.Succursale = reader.GetString(14);
                    vmHoraireDuJour.DateConnexe = Convert.ToBoolean(reader.GetInt32(15));
                    vmHoraireDuJour.IdStatut = reader.GetInt32(16);
                    vmHoraireDuJour.StrTempsReserve = reader.GetString(17);
                    vmHoraireDuJour.DispositionDuMateriel = (InstallationAssignation.DispositionMateriel)reader.GetInt16(18);
                    vmHoraireDuJour.TypeDeLigne = (VmHoraireDuJour.TypeLigne)reader.GetInt16(19);
                    vmHoraireDuJour.CouleurCategorie = reader.GetString(20);

                    var commentaireLivraison = reader.GetString(21);
                    if (!string.IsNullOrWhiteSpace(commentaireLivraison))
                        vmHoraireDuJour.Commentaire = commentaireLivraison;

                    // Column 22 is the client address, and 23 the joined expedie_a1 and
                    // expedie_a2.
                    vmHoraireDuJour.AdresseClient = reader.GetString(22);

                    if (!reader.IsDBNull(17)) vmHoraireDuJour.ExpediaA = reader.GetString(23);

                    if (!reader.IsDBNull(24)) vmHoraireDuJour.Date = reader.GetDateTime(24);
                    if (!reader.IsDBNull(25)) vmHoraireDuJour.NbreUnites = reader.GetString(25);
                    if (!reader.IsDBNull(26)) vmHoraireDuJour.Etages = reader.GetString(26);

                    // A non-blank shipping address replaces the client address on installation
                    // rows.
                    if (!string.IsNullOrWhiteSpace(vmHoraireDuJour.ExpediaA))
                        vmHoraireDuJour.AdresseClient = vmHoraireDuJour.ExpediaA;

                    // Language is read from Langue.IsAnglais() for each test, instead of being
                    // passed in as in RemplirListInstallation.
                    if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && Langue.IsAnglais())
                        vmHoraireDuJour.StatutAn = "Suspended".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && !Langue.IsAnglais())
                        vmHoraireDuJour.StatutFr = "Suspendu".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && Langue.IsAnglais())
                        vmHoraireDuJour.StatutAn = "Unavailable".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && !Langue.IsAnglais())
                        vmHoraireDuJour.StatutFr = "Indisponible".ToUpper();


                    lst.Add(vmHoraireDuJour);
                }

                reader.Dispose();

                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
                cmd.Dispose();
                return lst;
            }
        }

        /// <summary>
        /// Schedule for the cueillette or rendezvous assignations of the given type, built as a
        /// single statement of agenda blocks UNION ALL unavailability UNION ALL occurrences.
        /// Because the three selects are united, they must return the same number of columns in the
        /// same order; the reader below uses 29 (0 to 28). Sorting by Type puts agenda rows (0),
        /// unavailability rows (1) and occurrence rows (2) in that order, then sorts by TR, and for
        /// rendezvous with CRM active also by DateRendezVous.
        /// </summary>
        static public List<VmHoraireDuJour> GetLstHoraireCueilletteOuRV(DateTime date, bool affDateAnnule, int idFs,
            string noClient, int idVendeur, InstallationAssignation.Type type,
            List<TypeEntite> lstTypesInstallateur, DateTime? au = null)
        {
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;

                if (au != null)
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = ((DateTime)au).Date;

                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', '', '', '', '', '', 0 TR, '', 0, ab.commentaire, '', 0, 0, '', 0 Type,'','',null,'1111-11-11' DateRendezVous,'',null,null from agenda_bloquer as ab where ";

                if (au == null)
                    cmd.CommandText += "date(@date) >= date(ab.du) and date(@date) <= date(ab.au) ";
                else
                    cmd.CommandText += "date(ab.du) >= date(@date) and date(ab.au) <= date(@au) ";

                cmd.CommandText +=
                    "and (ab.";

                // The agenda condition is closed here according to type. Cueillette checks the
                // cueillette comment and suspension flags; rendezvous checks the rendez_vous ones.
                if (type == InstallationAssignation.Type.cueillette)
                    cmd.CommandText += "commentaire_cueillette = 1 or ab.suspendre_cueillette = 1) ";
                else if (type == InstallationAssignation.Type.rendezvous)
                    cmd.CommandText += "commentaire_rendez_vous = 1 or ab.suspendre_rendez_vous = 1) ";


                // The unavailability select is joined by UNION ALL, so its rows are not
                // deduplicated against the agenda rows.
                cmd.CommandText +=
                    " union all select 0, 0, 0, '', '', '', '', '', fs.cle_tri, ifnull(fs.nom_affichage, fs.nom), '', '', '', 0 TR, '', 0, d.raison, '', 0, 0, '', 1 Type,'','',null,'1111-11-11' DateRendezVous,'',null,null from disponibilite as d join fournisseur_s as fs on fs.idfournisseur = d.idfournisseurservice where ";

                if (au == null)
                    cmd.CommandText += "date(@date) >= date(d.datedebut) and date(@date) <= date(d.datefin) ";
                else
                    cmd.CommandText += "date(d.datedebut) >= date(@date) and date(d.datefin) <= date(@au) ";

                cmd.CommandText +=
                    "union all select ass.id, occ.id, ass.noreference, ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan), ifnull(tyLiv.couleur, ty.couleur), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), group_concat(fs.cle_tri separator ';'), " +
                    "group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), ifnull(ml.francais, ''), ifnull(ml.anglais, ''), ifnull(ml.couleur, ''), occ.TempsReserve TR, l.numero, l.doc_remis, occ.commentaire, s.nom, (select count(occ2.id) from installationoccurence as occ2 where occ2.idassignation = ass.id and occ2.id<> occ.id), " +
                    "occ.statut, ifnull(l.heures_reserve_ascenseur,occ.strtemps_reserve), 2 Type,ifnull(hc.couleur,''),ifnull(l.commentaire,''),occ.date,ifnull(crv.date_rv,'1111-11-11') DateRendezVous, ifnull(crv.lieu_rencontre,''),l.nbre_unites,l.etages from installationoccurence as occ join installationassignation as ass on ass.id = occ.idassignation and ass.type = @type ";
                if (!string.IsNullOrWhiteSpace(noClient))
                {
                    cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = noClient;
                    cmd.CommandText += "and ass.noclient = @noClient ";
                }

                if (idVendeur > 0)
                {
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                    cmd.CommandText += "and ass.idusagervendeur = @idVendeur ";
                }

                cmd.CommandText +=
                    "join client_s as c on c.numero = ass.noclient join usager as u on u.id = ass.idusagervendeur left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire ";

                // Same provider branches as GetLstHoraireLivraison, including the left join that
                // keeps the idFs condition inside its ON clause.
                if (affDateAnnule && idFs <= 0 && Auth.Usager.Permissions.HoraireTousUsagers)
                {
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }
                else
                {
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                    if (idFs > 0 || !Auth.Usager.Permissions.HoraireTousUsagers)
                    {
                        if (!Auth.Usager.Permissions.HoraireTousUsagers)
                            cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = Auth.Usager.IdFournisseurService;
                        else if (idFs > 0) cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                        cmd.CommandText += "and occFs.idfournisseur = @idFs ";
                    }

                    if (lstTypesInstallateur.Count > 0)
                    {
                        cmd.CommandText +=
                            "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur and (";
                        for (var i = 0; i < lstTypesInstallateur.Count; i++)
                            if (i > 0)
                                cmd.CommandText = cmd.CommandText + "or fs.idtype_fournisseur_service = " +
                                                  lstTypesInstallateur[i].Id + " ";
                            else
                                cmd.CommandText = cmd.CommandText + "fs.idtype_fournisseur_service = " +
                                                  lstTypesInstallateur[i].Id + " ";

                        cmd.CommandText += ") ";
                    }
                    else
                    {
                        cmd.CommandText +=
                            "left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                    }
                }

                // With CRM active and the rendezvous type, the date and place come from
                // client_s_note_rendezvous. Otherwise a one-row derived table with the same two
                // columns is cross joined, so the select list stays valid.
                if (RENSATIX.Entites.Singleton.GetInstance.GetCrmActif &&
                    type == InstallationAssignation.Type.rendezvous)
                {
                    cmd.CommandText +=
                        " left join client_s_note_rendezvous as crv on crv.idoccurence = occ.id ";
                }
                else
                {
                    cmd.CommandText +=
                        " join (select '1111-11-11' date_rv,'' lieu_rencontre) as crv on 1 = 1 ";
                }

                cmd.CommandText +=
                    "left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison left join livraisons as l on l.idoccurence = occ.id or l.idoccurence_livraison = occ.id join typeentite as ty on ty.id = occ.statut left join typeentite as tyLiv on tyLiv.id = l.statut join succursale as s on s.numero = ass.idsuccursale where ";


                if (au == null)
                    cmd.CommandText += "date(occ.date) = date(@date) ";
                else
                    cmd.CommandText += "date(occ.date) >= date(@date) and date(occ.date) <= date(@au) ";


                // Here the excluded statuses are found by subselects on typeentite with type 7 and
                // numbers 5 and 6, rather than through parameters.
                if (!affDateAnnule)
                    cmd.CommandText +=
                        "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5) and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 6) ";

                cmd.CommandText +=
                    "group by occ.id, l.idlivraisons order by Type, TR";
                // The ORDER BY applies to the whole UNION ALL result, which is why Type and TR
                // must be aliases shared by all three selects.
                if (RENSATIX.Entites.Singleton.GetInstance.GetCrmActif &&
                    type == InstallationAssignation.Type.rendezvous)
                    cmd.CommandText += " ,DateRendezVous;";

                connexion.MySqlConnexion.Open();


                // The connection is opened only after the whole statement is assembled, since
                // there is a single ExecuteReader.
                var reader = cmd.ExecuteReader();
                var lst = new List<VmHoraireDuJour>();
                while (reader.Read())
                {
                    var vmHoraireDuJour = new VmHoraireDuJour();
                    vmHoraireDuJour.IdAssignation = reader.GetInt32(0);

                    vmHoraireDuJour.IdOccurence = reader.GetInt32(1);
                    vmHoraireDuJour.Reference = reader.GetInt32(2);
                    vmHoraireDuJour.StatutFr = reader.GetString(3);
                    vmHoraireDuJour.StatutAn = reader.GetString(4);
                    vmHoraireDuJour.StatutCouleur = reader.GetString(5);
                    vmHoraireDuJour.Client = reader.GetString(6);
                    vmHoraireDuJour.Vendeur = reader.GetString(7);
                    if (!reader.IsDBNull(8)) vmHoraireDuJour.CodeFS = reader.GetString(8);
                    if (!reader.IsDBNull(9)) vmHoraireDuJour.NomFS = reader.GetString(9);
                    vmHoraireDuJour.ModeLivraisonFr = reader.GetString(10);
                    vmHoraireDuJour.ModeLivraisonAn = reader.GetString(11);
                    vmHoraireDuJour.ModeLivraisonCouleur = reader.GetString(12);
                    vmHoraireDuJour.TempsReserve = (InstallationTemps)reader.GetInt16(13);
                    if (!reader.IsDBNull(14)) vmHoraireDuJour.Livraison = reader.GetString(14);
                    if (!reader.IsDBNull(15)) vmHoraireDuJour.DirectePlanRemis = Convert.ToBoolean(reader.GetInt16(15));
                    vmHoraireDuJour.Commentaire = reader.GetString(16);
                    vmHoraireDuJour.Succursale = reader.GetString(17);
                    vmHoraireDuJour.DateConnexe = Convert.ToBoolean(reader.GetInt32(18));
                    vmHoraireDuJour.IdStatut = reader.GetInt32(19);
                    vmHoraireDuJour.StrTempsReserve = reader.GetString(20);
                    vmHoraireDuJour.TypeDeLigne = (VmHoraireDuJour.TypeLigne)reader.GetInt16(21);
                    vmHoraireDuJour.CouleurCategorie = reader.GetString(22);

                    var commentaireLivraison = reader.GetString(23);
                    if (!reader.IsDBNull(24)) vmHoraireDuJour.Date = reader.GetDateTime(24);

                    // Column 25 is either a real rendezvous date or the substituted '1111-11-11',
                    // so it is read without a null check.
                    vmHoraireDuJour.DateDebutRV = reader.GetDateTime(25);
                    vmHoraireDuJour.Lieu = reader.GetString(26);

                    if (!reader.IsDBNull(27)) vmHoraireDuJour.NbreUnites = reader.GetString(27);
                    if (!reader.IsDBNull(28)) vmHoraireDuJour.Etages = reader.GetString(28);
                    if (!string.IsNullOrWhiteSpace(commentaireLivraison))
                        vmHoraireDuJour.Commentaire = commentaireLivraison;


                    if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && Langue.IsAnglais())
                        vmHoraireDuJour.StatutAn = "Suspended".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && !Langue.IsAnglais())
                        vmHoraireDuJour.StatutFr = "Suspendu".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && Langue.IsAnglais())
                        vmHoraireDuJour.StatutAn = "Unavailable".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && !Langue.IsAnglais())
                        vmHoraireDuJour.StatutFr = "Indisponible".ToUpper();


                    lst.Add(vmHoraireDuJour);
                }

                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
                return lst;
            }
        }

        /// <summary>
        /// Lists every occurrence of one assignation, one row per occurrence, with its date,
        /// status, providers, delivery mode, delivery, addresses and comment. Ids, client, seller
        /// and TypeDeLigne are not filled, so TypeDeLigne keeps its default value 0, agendabloquer.
        /// </summary>
        static public List<VmHoraireDuJour> GetLstDateConnexe(int idAssignation)
        {
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;

                cmd.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAssignation;

                // The status comes from the occurrence only, not from the delivery. The address
                // parts are wrapped in ifnull so concat never yields null, and the shipping
                // address adds expedie_a3 and expedie_a4.
                cmd.CommandText =
                    "select occ.date, ty.descriptionfr, ty.descriptionan, ty.couleur, group_concat(fs.cle_tri separator ';'), group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), ifnull(ml.francais, ''), ifnull(ml.anglais, ''), ifnull(ml.couleur, ''), occ.TempsReserve, l.numero, l.doc_remis, concat(ifnull(c.adresse, ''), ', ', ifnull(c.ville, ''), ' ', ifnull(c.code_postal, '')), concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, ''), ' ', ifnull(t.expedie_a3, ''), ' ', ifnull(t.expedie_a4, '')), occ.commentaire,ifnull(l.commentaire,'') from installationassignation as ass join installationoccurence as occ on occ.idassignation = ass.id join typeentite as ty on ty.id = occ.statut join client_s as c on c.numero = ass.noclient left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison left join livraisons as l on l.idoccurence = occ.id or l.idoccurence_livraison = occ.id left join transactions as t on t.reference = ass.noreference where ass.id = @idAss group by occ.id;";
                connexion.MySqlConnexion.Open();

                var reader = cmd.ExecuteReader();
                var lst = new List<VmHoraireDuJour>();
                while (reader.Read())
                {
                    var vmHoraireDuJour = new VmHoraireDuJour();
                    vmHoraireDuJour.Date = reader.GetDateTime(0);
                    vmHoraireDuJour.StatutFr = reader.GetString(1);
                    vmHoraireDuJour.StatutAn = reader.GetString(2);
                    vmHoraireDuJour.StatutCouleur = reader.GetString(3);
                    if (!reader.IsDBNull(4)) vmHoraireDuJour.CodeFS = reader.GetString(4);
                    if (!reader.IsDBNull(5)) vmHoraireDuJour.NomFS = reader.GetString(5);
                    vmHoraireDuJour.ModeLivraisonFr = reader.GetString(6);
                    vmHoraireDuJour.ModeLivraisonAn = reader.GetString(7);
                    vmHoraireDuJour.ModeLivraisonCouleur = reader.GetString(8);
                    vmHoraireDuJour.TempsReserve = (InstallationTemps)reader.GetInt16(9);
                    if (!reader.IsDBNull(10)) vmHoraireDuJour.Livraison = reader.GetString(10);
                    if (!reader.IsDBNull(11)) vmHoraireDuJour.DirectePlanRemis = Convert.ToBoolean(reader.GetInt16(11));
                    vmHoraireDuJour.AdresseClient = reader.GetString(12);
                    if (!reader.IsDBNull(13)) vmHoraireDuJour.ExpediaA = reader.GetString(13);
                    vmHoraireDuJour.Commentaire = reader.GetString(14);

                    var commentaireLivraison = reader.GetString(15);
                    if (!string.IsNullOrWhiteSpace(commentaireLivraison))
                        vmHoraireDuJour.Commentaire = commentaireLivraison;

                    lst.Add(vmHoraireDuJour);
                }

                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
                return lst;
            }
        }

        /// <summary>
        /// Request body that GetLstHoraireAutreCompagnieRequete posts as JSON. Json.NET names the
        /// JSON keys after these properties, so renaming one changes the request the web API
        /// receives.
        /// </summary>
        public class HoraireAutreCompagnie
        {
            public string database { get; set; }
            public string databaseactuel { get; set; }
            public DateTime datedebut { get; set; }
            public DateTime datefin { get; set; }
            public bool affDateAnnule { get; set; }
            public int idFs { get; set; }
            public int idClient { get; set; }
            public string noClient { get; set; }
            public int idVendeur { get; set; }
            public int idusagerencours { get; set; }
            public bool isAnglais { get; set; }
            public bool crmActif { get; set; }
            public InstallationAssignation.Type type { get; set; }

            public HoraireAutreCompagnie(string db, DateTime startdate, DateTime enddate, bool affannule,
                int idfournisseur, string numeroclient, int idcustomer, int idvendeur, int idusager, bool estAnglais,
                bool crm, InstallationAssignation.Type typeAssignation)
            {
                database = db;
                // databaseactuel is not a parameter; it is taken from Util.DatabaseLoggedOn when
                // the object is built.
                databaseactuel= Util.DatabaseLoggedOn;
                datedebut = startdate;
                datefin = enddate;
                affDateAnnule = affannule;
                idFs = idfournisseur;
                idClient = idcustomer;
                noClient = numeroclient;
                idVendeur = idvendeur;
                idusagerencours = idusager;
                isAnglais = estAnglais;
                crmActif = crm;
                type = typeAssignation;
            }

            /// <summary>
            /// Parameterless constructor that leaves every property at its default, for code that
            /// creates the object first and sets its properties afterwards.
            /// </summary>
            public HoraireAutreCompagnie()
            {
            }
        }

        /// <summary>
        /// Fetches another database's schedule for one day through the web API rather than a direct
        /// connection. The filters are wrapped in HoraireAutreCompagnie with datedebut and datefin
        /// both equal to date and idClient set to 0, posted as JSON, and the response body is read
        /// as a list of VmHoraireDuJour. Both the send and the read block on .Result. A non-success
        /// status returns an empty list, while a transport failure surfaces as an exception from
        /// .Result.
        /// </summary>
        static public List<VmHoraireDuJour> GetLstHoraireAutreCompagnieRequete(
            string database, DateTime date, bool affDateAnnule,
            int idFs,
            string noClient, int idVendeur, Usager usager, bool isAnglais, bool crmActif, InstallationAssignation.Type type)
        {
            var lst = new List<VmHoraireDuJour>();
            var HoraireAutreCompagnie =
                new VmHoraireDuJour.HoraireAutreCompagnie(database, date, date, affDateAnnule, idFs, noClient, 0,
                    idVendeur, usager.Id, isAnglais, crmActif, type);
            // Each call builds a new HttpClient through CatalogueProduit.BuildHttpClientRensatix.
            HttpClient client =
                CatalogueProduit.BuildHttpClientRensatix("API_TOKEN_PLACEHOLDER", null);
            client.BaseAddress = new Uri(Util.GetUriApiWebAppAddress());
            // The endpoint name is appended to BaseAddress as a string, so the configured address
            // needs a trailing slash for the name to land as its own path segment.
            var uri = client.BaseAddress?.ToString() + "GetLstHoraireAutresCompagnieJour";

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri);
            // The request carries its own Token header in addition to whatever the client was
            // built with.
            request.Headers.Add("Token", "API_TOKEN_PLACEHOLDER");
            var content = new StringContent(JsonConvert.SerializeObject(HoraireAutreCompagnie), Encoding.UTF8,
                "application/json");
            request.Content = content;
            HttpResponseMessage response =
                client.SendAsync(request).Result;
            if (response != null && response.IsSuccessStatusCode)
            {
                // ReadAsAsync deserializes the JSON into this class's public fields, so the API
                // must return keys that match the field names.
                lst = response.Content.ReadAsAsync<List<VmHoraireDuJour>>().Result;
            }

            return lst;
        }

        /// <summary>
        /// Direct-connection variant of the installation loader for another database, limited to a
        /// single day. permission and usager replace Auth.Usager, and isAnglais replaces Langue.
        /// Its placeholder queries return 26 columns and its occurrence query 24 (0 to 23), without
        /// the address, shipping or date columns. Occurrence rows are flagged AutreCompagnie, but
        /// the placeholder rows that RemplirListInstallation reads are not.
        /// </summary>
        static public List<VmHoraireDuJour> GetLstHoraireInstallationAutreCompagnie(string database, string address, DateTime date, bool affDateAnnule, int idFs,
            string noClient, int idVendeur, Permission permission, Usager usager, bool isAnglais, bool crmActif)

        {
            var lst = new List<VmHoraireDuJour>();
            // The Connexion is built from database and address instead of the default used by the
            // current-database loaders.
            using (var connexion = new Connexion(database, address, true))
            {
                var cmd = connexion.MySqlCommande;

                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)InstallationAssignation.Type.installation;
                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', '', '', '', '', '', 0 TR, '', 0, ab.commentaire, '', 0, 0, '', 0 Type,'','',null,null from agenda_bloquer as ab where date(@date) >= date(ab.du) and date(@date) <= date(ab.au) " +
                    "and (ab.commentaire_installation = 1 or ab.suspendre_installation = 1);";
                connexion.MySqlConnexion.Open();

                var reader = cmd.ExecuteReader();

                RemplirListInstallation(reader, lst, isAnglais);

                reader.Dispose();

                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', fs.cle_tri, ifnull(fs.nom_affichage, fs.nom), '', '', '', 0 TR, '', 0, d.raison, '', 0, 0, '', 1 Type,'','',null,null from disponibilite as d join fournisseur_s as fs on fs.idfournisseur = d.idfournisseurservice where date(@date) >= date(d.datedebut) and date(@date) <= date(d.datefin);";

                reader = cmd.ExecuteReader();
                RemplirListInstallation(reader, lst, isAnglais);

                reader.Dispose();


                cmd.CommandText =

                    "select ass.id, occ.id, ass.noreference, ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan), ifnull(tyLiv.couleur, ty.couleur), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), group_concat(fs.cle_tri separator ';'), " +
                    "group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), occ.TempsReserve TR, l.numero, l.doc_remis, occ.commentaire, s.nom, (select count(occ2.id) from installationoccurence as occ2 where occ2.idassignation = ass.id and occ2.id<> occ.id), " +
                    "occ.statut, ifnull(l.heures_reserve_ascenseur,occ.strtemps_reserve), ass.disposition_materiel, 2 Type,ifnull(hc.couleur,''),ifnull(l.commentaire,''),l.nbre_unites,l.etages  from installationoccurence as occ join installationassignation as ass on ass.id = occ.idassignation and ass.type = @type ";
                if (!string.IsNullOrWhiteSpace(noClient))
                {
                    cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = noClient;
                    cmd.CommandText += "and ass.noclient = @noClient ";
                }

                if (idVendeur > 0)
                {
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                    cmd.CommandText += "and ass.idusagervendeur = @idVendeur ";
                }

                cmd.CommandText +=
                    "join client_s as c on c.numero = ass.noclient join usager as u on u.id = ass.idusagervendeur left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire ";

                // Same provider branching as GetLstHoraireInstallation, but based on the
                // permission and usager passed in.
                if (affDateAnnule && idFs <= 0 && permission.HoraireTousUsagers)
                {
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }
                else
                {
                    cmd.CommandText +=
                        "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                    if (idFs > 0 || !permission.HoraireTousUsagers)
                    {
                        if (!permission.HoraireTousUsagers)
                            cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = usager.IdFournisseurService;
                        else if (idFs > 0) cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                        cmd.CommandText += "and occFs.idfournisseur = @idFs ";
                    }

                    cmd.CommandText +=
                        "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }

                cmd.CommandText +=
                    "left join livraisons as l on l.idoccurence = occ.id or l.idoccurence_livraison = occ.id join typeentite as ty on ty.id = occ.statut " +
                    "left join typeentite as tyLiv on tyLiv.id = l.statut join succursale as s on s.numero = ass.idsuccursale where date(occ.date) = date(@date) ";

                // Grouped by occurrence only, so each occurrence yields one row even when several
                // deliveries link to it.
                cmd.CommandText +=
                    "group by occ.id order by TR;";

                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    var vmHoraireDuJour = new VmHoraireDuJour();
                    vmHoraireDuJour.IdAssignation = reader.GetInt32(0);

                    vmHoraireDuJour.IdOccurence = reader.GetInt32(1);
                    vmHoraireDuJour.Reference = reader.GetInt32(2);
                    vmHoraireDuJour.StatutFr = reader.GetString(3);
                    vmHoraireDuJour.StatutAn = reader.GetString(4);
                    vmHoraireDuJour.StatutCouleur = reader.GetString(5);
                    vmHoraireDuJour.Client = reader.GetString(6);
                    vmHoraireDuJour.Vendeur = reader.GetString(7);
                    if (!reader.IsDBNull(8)) vmHoraireDuJour.CodeFS = reader.GetString(8);
                    if (!reader.IsDBNull(9)) vmHoraireDuJour.NomFS = reader.GetString(9);
                    vmHoraireDuJour.TempsReserve = (InstallationTemps)reader.GetInt16(10);
                    if (!reader.IsDBNull(11)) vmHoraireDuJour.Livraison = reader.GetString(11);
                    if (!reader.IsDBNull(12)) vmHoraireDuJour.DirectePlanRemis = Convert.ToBoolean(reader.GetInt16(12));
                    vmHoraireDuJour.Commentaire = reader.GetString(13);
                    vmHoraireDuJour.Succursale = reader.GetString(14);
                    vmHoraireDuJour.DateConnexe = Convert.ToBoolean(reader.GetInt32(15));
                    vmHoraireDuJour.IdStatut = reader.GetInt32(16);
                    vmHoraireDuJour.StrTempsReserve = reader.GetString(17);
                    vmHoraireDuJour.DispositionDuMateriel = (InstallationAssignation.DispositionMateriel)reader.GetInt16(18);
                    vmHoraireDuJour.TypeDeLigne = (VmHoraireDuJour.TypeLigne)reader.GetInt16(19);
                    vmHoraireDuJour.CouleurCategorie = reader.GetString(20);

                    var commentaireLivraison = reader.GetString(21);
                    if (!string.IsNullOrWhiteSpace(commentaireLivraison))
                        vmHoraireDuJour.Commentaire = commentaireLivraison;

                    if (!reader.IsDBNull(22)) vmHoraireDuJour.NbreUnites = reader.GetString(22);
                    if (!reader.IsDBNull(23)) vmHoraireDuJour.Etages = reader.GetString(23);
                    vmHoraireDuJour.AutreCompagnie = true;
                    if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && isAnglais)
                        vmHoraireDuJour.StatutAn = "Suspended".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && !isAnglais)
                        vmHoraireDuJour.StatutFr = "Suspendu".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && isAnglais)
                        vmHoraireDuJour.StatutAn = "Unavailable".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && !isAnglais)
                        vmHoraireDuJour.StatutFr = "Indisponible".ToUpper();


                    lst.Add(vmHoraireDuJour);
                }

                reader.Dispose();

                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
                cmd.Dispose();
                return lst;
            }
        }

        /// <summary>
        /// Livraison loader for another database, single day, using the same 37-column layout and
        /// RemplirListLivraison. autreCompagnie is true on every row, placeholders included, and
        /// lstStatutIns is passed in for the ReporteAnnule check. Unlike GetLstHoraireLivraison, it
        /// has no status exclusion for affDateAnnule, no installer-type filter and no date range.
        /// </summary>
        static public List<VmHoraireDuJour> GetLstHoraireLivraisonAutreCompagnie(
            string database, string address, DateTime date,
            bool affDateAnnule,
            int idFs,
            string noClient, int idVendeur, Permission permission, Usager usager, bool isAnglais,
            List<TypeEntite> lstStatutIns)
        {
            var lst = new List<VmHoraireDuJour>();
            ///Liste des événements agenda bloqué.
            using (var connexion = new Connexion(database, address, true))
            {
                var cmd = connexion.MySqlCommande;

                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)InstallationAssignation.Type.livraison;
                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', '', '', '', '', '', 0 TR, '', 0, '', '', ab.commentaire, '', 0, 0 Ordre, '', 0, 0, 0, '', 0, 0 Type,0 OrdreLivraison,0 OrdreGlobal,'','',null,null,null,null from agenda_bloquer as ab where date(@date) >= date(ab.du) and date(@date) <= date(ab.au) " +
                    "and (ab.commentaire_livraison = 1 or suspendre_livraison = 1);";
                connexion.MySqlConnexion.Open();
                var reader = cmd.ExecuteReader();

                RemplirListLivraison(reader, lst, true, isAnglais, lstStatutIns);
                reader.Close();

                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', fs.cle_tri, ifnull(fs.nom_affichage, fs.nom), '', '', '', 0 TR, '', 0, '', '', d.raison, '', 0, 0 Ordre, '', 0, 0, 0, '', 0, 1 Type,0 OrdreLivraison,0 OrdreGlobal,'','',null,null,null,null from disponibilite as d join fournisseur_s as fs on fs.idfournisseur = d.idfournisseurservice where date(@date) >= date(d.datedebut) and date(@date) <= date(d.datefin);";

                reader = cmd.ExecuteReader();
                RemplirListLivraison(reader, lst, true, isAnglais, lstStatutIns);
                reader.Close();

                ///Liste des livraisons.

                cmd.CommandText =

                    "select ass.id, occ.id, ass.noreference, ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan), ifnull(tyLiv.couleur, ty.couleur), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), group_concat(fs.cle_tri separator ';'), group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), " +
                    "ifnull(ml.francais, ''), ifnull(ml.anglais, ''), ifnull(ml.couleur, ''), ifnull(r.temps_reserve, occ.TempsReserve) TR, l.numero, l.doc_remis, concat(c.adresse, ', ', c.ville, ' ', c.code_postal), concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')), occ.commentaire, s.nom, (select count(occ2.id) from installationoccurence as occ2 where occ2.idassignation = ass.id and occ2.id <> occ.id), " +
                    "ifnull(r.ordre, null), ifnull(v.nom, ''), ifnull(r.idroutage_detail, 0), c.idclient, occ.statut, ifnull(l.heures_reserve_ascenseur,occ.strtemps_reserve), if (ifnull(tyLiv.numero = 9, ty.numero) = '9' or ifnull(tyLiv.numero, ty.numero) = 10, 1, 0), 2 Type,occ.ordre OrdreLivraison, ifnull(r.ordre,occ.ordre) OrdreGlobal,ifnull(hc.couleur,''),ifnull(l.commentaire,''),occ.date,l.nbre_unites,l.etages,h.lieu from installationoccurence as occ join installationassignation as ass on ass.id = occ.idassignation and ass.type = @type ";
                if (!string.IsNullOrWhiteSpace(noClient))
                {
                    cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = noClient;
                    cmd.CommandText += "and ass.noclient = @noClient ";
                }

                if (idVendeur > 0)
                {
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                    cmd.CommandText += "and ass.idusagervendeur = @idVendeur ";
                }

                cmd.CommandText +=
                    "join client_s as c on c.numero = ass.noclient join usager as u on u.id = ass.idusagervendeur left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire ";

                if (affDateAnnule && idFs <= 0 && permission.HoraireTousUsagers)
                {
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }
                else
                {
                    // The occurrence-to-provider join stays a left join, with the idFs condition
                    // inside its ON clause as in GetLstHoraireLivraison.
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                    if (idFs > 0 || !permission.HoraireTousUsagers)
                    {
                        if (!permission.HoraireTousUsagers)
                            cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = usager.IdFournisseurService;
                        else if (idFs > 0) cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                        cmd.CommandText += "and occFs.idfournisseur = @idFs ";
                    }

                    cmd.CommandText +=
                        "left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }

                cmd.CommandText +=
                    "left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison left join livraisons as l on l.idoccurence = occ.id or l.idoccurence_livraison = occ.id join typeentite as ty on ty.id = occ.statut left join typeentite as tyLiv on tyLiv.id = l.statut " +
                    "left join transactions as t on t.reference = ass.noreference " +
                    "join succursale as s on s.numero = ass.idsuccursale left join routage_detail as r on r.idlivraison = ifnull(l.idlivraisons,0) and r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage left join vehicule as v on v.idvehicule = rr.idvehicule where date(occ.date) = date(@date) ";

                // isnull(r.ordre) is 0 for routed rows and 1 otherwise, so among rows with equal
                // TR and occ.ordre the routed ones come first.
                cmd.CommandText +=
                    "group by occ.id, l.idlivraisons order by TR, occ.ordre, isnull(r.ordre);";

                reader = cmd.ExecuteReader();

                RemplirListLivraison(reader, lst, true, isAnglais, lstStatutIns);
                reader.Close();

                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
                cmd.Dispose();
                return lst;
            }
        }

        /// <summary>
        /// Single-day, other-database counterpart of GetLstHoraireCueilletteOuRV: the same UNION
        /// ALL of agenda, unavailability and occurrence selects, with crmActif deciding whether
        /// rendezvous notes are joined, and AutreCompagnie set on every row read. Here the
        /// unfiltered provider branch depends only on idFs and the permission, not on
        /// affDateAnnule.
        /// </summary>
        static public List<VmHoraireDuJour> GetLstHoraireCueilletteOuRVAutreCompagnie(string database, string address,
            DateTime date, bool affDateAnnule,
            int idFs,
            string noClient, int idVendeur, InstallationAssignation.Type type, Permission permission, Usager usager,
            bool isAnglais, bool crmActif)

        {
            using (var connexion = new Connexion(database, address, true))
            {
                var cmd = connexion.MySqlCommande;

                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                // The conditional operator picks which flag columns of agenda_bloquer close the
                // condition, cueillette or rendez_vous, according to type.
                cmd.CommandText =
                    "select 0, 0, 0, '', '', '', '', '', '', '', '', '', '', 0 TR, '', 0, ab.commentaire, '', 0, 0, '', 0 Type,'','',null,'1111-11-11' DateRendezVous,'',null,null from agenda_bloquer as ab where date(@date) >= date(ab.du) and date(@date) <= date(ab.au) " +
                    "and (ab." +
                    (InstallationAssignation.Type.cueillette == type
                        ? "commentaire_cueillette = 1 or ab.suspendre_cueillette = 1) "
                        : InstallationAssignation.Type.rendezvous == type
                            ? "commentaire_rendez_vous = 1 or ab.suspendre_rendez_vous = 1) "
                            : "");


                cmd.CommandText +=
                    " union all select 0, 0, 0, '', '', '', '', '', fs.cle_tri, ifnull(fs.nom_affichage, fs.nom), '', '', '', 0 TR, '', 0, d.raison, '', 0, 0, '', 1 Type,'','',null,'1111-11-11' DateRendezVous,'',null,null from disponibilite as d join fournisseur_s as fs on fs.idfournisseur = d.idfournisseurservice where date(@date) >= date(d.datedebut) and date(@date) <= date(d.datefin) ";

                cmd.CommandText +=
                    "union all select ass.id, occ.id, ass.noreference, ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan), ifnull(tyLiv.couleur, ty.couleur), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), group_concat(fs.cle_tri separator ';'), " +
                    "group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), ifnull(ml.francais, ''), ifnull(ml.anglais, ''), ifnull(ml.couleur, ''), occ.TempsReserve TR, l.numero, l.doc_remis, occ.commentaire, s.nom, (select count(occ2.id) from installationoccurence as occ2 where occ2.idassignation = ass.id and occ2.id<> occ.id), " +
                    "occ.statut, ifnull(l.heures_reserve_ascenseur,occ.strtemps_reserve), 2 Type,ifnull(hc.couleur,''),ifnull(l.commentaire,''),occ.date,ifnull(crv.date_rv,'1111-11-11') DateRendezVous,ifnull(crv.lieu_rencontre,''),l.nbre_unites,l.etages,h.lieu  from installationoccurence as occ join installationassignation as ass on ass.id = occ.idassignation and ass.type = @type ";
                if (!string.IsNullOrWhiteSpace(noClient))
                {
                    cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = noClient;
                    cmd.CommandText += "and ass.noclient = @noClient ";
                }

                if (idVendeur > 0)
                {
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                    cmd.CommandText += "and ass.idusagervendeur = @idVendeur ";
                }

                cmd.CommandText +=
                    "join client_s as c on c.numero = ass.noclient join usager as u on u.id = ass.idusagervendeur left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire ";

                if (idFs <= 0 && permission.HoraireTousUsagers)
                {
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }
                else
                {
                    cmd.CommandText +=
                        "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                    if (idFs > 0 || !permission.HoraireTousUsagers)
                    {
                        if (!permission.HoraireTousUsagers)
                            cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = usager.IdFournisseurService;
                        else if (idFs > 0) cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                        cmd.CommandText += "and occFs.idfournisseur = @idFs ";
                    }

                    cmd.CommandText +=
                        "left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                }

                // crmActif is passed in rather than read from the Singleton, because the CRM
                // setting belongs to the other database.
                if (crmActif && type == InstallationAssignation.Type.rendezvous)
                {
                    cmd.CommandText +=
                        " left join client_s_note_rendezvous as crv on crv.idoccurence = occ.id ";
                }
                else
                {
                    cmd.CommandText +=
                        " join (select '1111-11-11' date_rv,'' lieu_rencontre) as crv on 1 = 1 ";
                }

                cmd.CommandText +=
                    "left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison left join livraisons as l on l.idoccurence = occ.id or l.idoccurence_livraison = occ.id join typeentite as ty on ty.id = occ.statut left join typeentite as tyLiv on tyLiv.id = l.statut join succursale as s on s.numero = ass.idsuccursale where date(occ.date) = date(@date) ";

                // Cancelled and postponed occurrences are excluded through typeentite subselects,
                // as in the current-database version, unless affDateAnnule is set.
                if (!affDateAnnule)
                    cmd.CommandText +=
                        "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5) and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 6) ";

                cmd.CommandText +=
                    "group by occ.id order by Type, TR";
                if (crmActif && type == InstallationAssignation.Type.rendezvous)
                    cmd.CommandText += " ,DateRendezVous;";

                connexion.MySqlConnexion.Open();

                var reader = cmd.ExecuteReader();
                var lst = new List<VmHoraireDuJour>();
                // Reads the 29-column layout of GetLstHoraireCueilletteOuRV, with DateDebutRV at
                // 25 and Lieu at 26.
                while (reader.Read())
                {
                    var vmHoraireDuJour = new VmHoraireDuJour();
                    vmHoraireDuJour.IdAssignation = reader.GetInt32(0);

                    vmHoraireDuJour.IdOccurence = reader.GetInt32(1);
                    vmHoraireDuJour.Reference = reader.GetInt32(2);
                    vmHoraireDuJour.StatutFr = reader.GetString(3);
                    vmHoraireDuJour.StatutAn = reader.GetString(4);
                    vmHoraireDuJour.StatutCouleur = reader.GetString(5);
                    vmHoraireDuJour.Client = reader.GetString(6);
                    vmHoraireDuJour.Vendeur = reader.GetString(7);
                    if (!reader.IsDBNull(8)) vmHoraireDuJour.CodeFS = reader.GetString(8);
                    if (!reader.IsDBNull(9)) vmHoraireDuJour.NomFS = reader.GetString(9);
                    vmHoraireDuJour.ModeLivraisonFr = reader.GetString(10);
                    vmHoraireDuJour.ModeLivraisonAn = reader.GetString(11);
                    vmHoraireDuJour.ModeLivraisonCouleur = reader.GetString(12);
                    vmHoraireDuJour.TempsReserve = (InstallationTemps)reader.GetInt16(13);
                    if (!reader.IsDBNull(14)) vmHoraireDuJour.Livraison = reader.GetString(14);
                    if (!reader.IsDBNull(15)) vmHoraireDuJour.DirectePlanRemis = Convert.ToBoolean(reader.GetInt16(15));
                    vmHoraireDuJour.Commentaire = reader.GetString(16);
                    vmHoraireDuJour.Succursale = reader.GetString(17);
                    vmHoraireDuJour.DateConnexe = Convert.ToBoolean(reader.GetInt32(18));
                    vmHoraireDuJour.IdStatut = reader.GetInt32(19);
                    vmHoraireDuJour.StrTempsReserve = reader.GetString(20);
                    vmHoraireDuJour.TypeDeLigne = (VmHoraireDuJour.TypeLigne)reader.GetInt16(21);
                    vmHoraireDuJour.CouleurCategorie = reader.GetString(22);

                    var commentaireLivraison = reader.GetString(23);
                    if (!reader.IsDBNull(24)) vmHoraireDuJour.Date = reader.GetDateTime(24);
                    vmHoraireDuJour.DateDebutRV = reader.GetDateTime(25);
                    vmHoraireDuJour.Lieu = reader.GetString(26);
                    if (!string.IsNullOrWhiteSpace(commentaireLivraison))
                        vmHoraireDuJour.Commentaire = commentaireLivraison;

                    if (!reader.IsDBNull(27)) vmHoraireDuJour.NbreUnites = reader.GetString(27);
                    if (!reader.IsDBNull(28)) vmHoraireDuJour.Etages = reader.GetString(28);
                    vmHoraireDuJour.AutreCompagnie = true;
                    if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && isAnglais)
                        vmHoraireDuJour.StatutAn = "Suspended".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.agendabloquer && !isAnglais)
                        vmHoraireDuJour.StatutFr = "Suspendu".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && isAnglais)
                        vmHoraireDuJour.StatutAn = "Unavailable".ToUpper();
                    else if (vmHoraireDuJour.TypeDeLigne == TypeLigne.nondisponible && !isAnglais)
                        vmHoraireDuJour.StatutFr = "Indisponible".ToUpper();


                    lst.Add(vmHoraireDuJour);
                }

                connexion.MySqlConnexion.Close();
                cmd.Parameters.Clear();
                return lst;
            }
        }

        /// <summary>
        /// Row kind stored in the SQL column aliased Type: agenda rows select 0, unavailability
        /// rows 1 and occurrence rows 2. These numeric values must stay in step with those
        /// literals, and with the ORDER BY Type of the united queries.
        /// </summary>
        public enum TypeLigne
        {
            agendabloquer = 0,
            nondisponible = 1,
            horaire = 2
        }
    }
}
