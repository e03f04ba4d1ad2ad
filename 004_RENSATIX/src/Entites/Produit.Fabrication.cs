/*
 * Maps one product-manufacturing run to the produit_fabrication table and each of its process
 * steps to produit_fabrication_procede, using MySQL commands that the caller hands in and must
 * already have an open connection for. Insert and Update first turn placeholder values (zero ids,
 * minimum dates, non-positive measures, blank text) into null on the object itself, then bind
 * named parameters and run the statement. The narrower update methods each write one column, keyed
 * only by IdFabricationProduit, which Insert sets from the generated key or the constructor
 * receives. After a successful run, every write method clears the command's parameters, so one
 * command can serve a sequence of calls. The static helpers derive a display status and a
 * percentage progress from the counts of completed, running and paused steps that are loaded into
 * the object.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        /// <summary>
        /// Représente une opération de fabrication d'un produit.
        /// </summary>
        public partial class Fabrication
        {
            /// <summary>
            /// Nom du poste de fabrication actuel.
            /// </summary>
            public string NomPosteFabrication { get; set; }
            /// <summary>
            /// Numéro de réfèrence de la transaction en cours (ex. Commande '2000-' )
            /// </summary>
            public string ReferenceTransaction { get; set; }
            /// <summary>
            /// Description Nom du vendeur de la transaction commande en cours 
            /// </summary>
            public string VendeurTransaction { get; set; }
            /// <summary>
            /// nom de la personne qui a débuté l'opération de fabrication
            /// </summary>
            public string UsagerCreateur { get; set; }
            /// <summary>
            /// nom de la personne qui a approuvé le bon de travail
            /// </summary>
            public string UsagerApprouve { get; set; }
            public string NomProjet { get; set; }

            /// <summary>
            /// Description du produit à fabriquer...
            /// </summary>
            public string Produit { get; set; }
            public DateTime? DateTransaction { get; set; }           
            /// <summary>
            /// Holds a status value; CalculerStatutFabrication computes one from this object's
            /// counters and flags but does not assign it to this property.
            /// </summary>
            public Statut StatutFabrication { get; set; }
            public string CodeProduit { get; set; }
            public string UM { get; set; }
            public string QteAProduireUM { get; set; }
            public string QteProduiteEnCoursUM { get; set; }
            public decimal QteAlloue { get; set; }
            public string QteAlloueUM { get; set; }
            public string CodesProcedes { get; set; }
            public string DescriptionProcedes { get; set; }
            public string StatutString { get; set; }
            public string ClientTransaction { get; set; }
            /// <summary>
            /// Read by CalculerStatutFabrication, where an error outranks every status except
            /// complete.
            /// </summary>
            public bool ErreurSignalee { get; set; }

            /// <summary>
            /// When set, CalculerStatutFabrication reports encours as soon as no error or approval
            /// applies, whatever the step counters say.
            /// </summary>
            public bool EnSousTraitance { get; set; }

            public bool PeutImprimerBonSousTraitant { get; set; }

            /// <summary>
            /// Formats the required date as zero-padded year-month-day text, or gives an empty
            /// string when no date is set.
            /// </summary>
            public string StrDateRequise
            {
                get
                {
                    if (DateRequise.HasValue)
                        return DateRequise.Value.ToString("yyyy-MM-dd");
                    else return string.Empty;
                }
            }

            /// <summary>
            /// Keeps CalculerStatutFabrication from returning complete when every step is done,
            /// unless a final stock id is set; with no error flagged, the status becomes
            /// enattenteapprobation.
            /// </summary>
            public bool DoitEtreApprouve { get; set; }

            public decimal Progression { get; set; }
            /// <summary>
            /// These four counters are the inputs that CalculerStatutFabrication reads. The
            /// constructor does not set them, so they stay 0 until the loading code fills them.
            /// </summary>
            public int NbrProcedeEnCours { get; set; }
            public int NbrProcedeEnPause { get; set; }
            public int NbreProcedeComplete { get; set; }
            public int NbreProcedeTotal { get; set; }
            public string ProcedesPourPosteFabrication { get; set; }
            public string NomLocalisationActuelle { get; set; }
            /// <summary>
            /// Pads the id with leading zeros to six digits when its text is shorter: id 42 gives
            /// 000042, while id 1234567 keeps its seven digits unchanged.
            /// </summary>
            public string LotProduction
            {
                get
                {
                    return IdFabricationProduit.ToString().Length < 6 ? IdFabricationProduit.ToString("D6") : IdFabricationProduit.ToString();
                }
            }
            public string DescSousTraitant { get; set; }

            /// <summary>
            /// Copies each argument into its property exactly as given, with no cleanup. Zero ids,
            /// minimum dates and non-positive measures are turned into null only later, by Insert
            /// and Update. Display fields such as names, counters and descriptions keep their
            /// defaults.
            /// </summary>
            public Fabrication(int id, int? idlignetransaction, int idstockoriginal, int idstockfinal, DateTime dateenvoi, DateTime? datedebut, DateTime? datefin, int idusagercreation, int? idusagerapprouve, int idpostefabrication, decimal qteaproduire, bool enattenteapprobation, decimal qteproduite, decimal? largeur, decimal? epaisseur, decimal? couvrance, string commentaire, DateTime? daterequise, decimal? pourcentagehumidite, int idSuccursale, int? idClient, int idLocalisationFabrication)
            {
                IdFabricationProduit = id;
                IdLigneTransaction = idlignetransaction;
                IdStockInitial = idstockoriginal;
                IdStockFinal = idstockfinal;
                DateEnvoi = dateenvoi;
                DateDebut = datedebut;
                DateFin = datefin;
                IdUsagerCreation = idusagercreation;
                IdUsagerApprouve = idusagerapprouve;
                IdPosteFabricationActuel = idpostefabrication;
                QteAProduire = qteaproduire;
                EnAttenteApprobation = enattenteapprobation;
                QteProduiteEnCours = qteproduite;
                Largeur = largeur;
                Epaisseur = epaisseur;
                Couvrance = couvrance;
                CommentaireFabrication = commentaire;
                DateRequise = daterequise;
                PourcentageHumidite = pourcentagehumidite;
                IdSuccursale = idSuccursale;
                IdClient = idClient;
                IdLocalisationFabrication = idLocalisationFabrication;
            }
            /// <summary>
            /// Définit les paramètres à partir de l'objet courant pour mettre à jour la base de données
            /// </summary>
            /// <param name="commande"></param>
            public void Insert(MySqlCommand commande)
            {
                // Normalizes placeholder values to null on the object itself, so the change
                // outlives the call: zero ids, DateTime.MinValue dates, measures and humidity at
                // or below zero, and blank or whitespace comments. For example, a Largeur of 0 or
                // -1 is bound as null, not as a number.
                if (IdLigneTransaction != null && IdLigneTransaction == 0) IdLigneTransaction = null;
                if (IdUsagerApprouve != null && IdUsagerApprouve == 0) IdUsagerApprouve = null;
                if (DateDebut != null && DateDebut == DateTime.MinValue) DateDebut = null;
                if (DateFin != null && DateFin == DateTime.MinValue) DateFin = null;
                if (Largeur != null && Largeur <= 0) Largeur = null;
                if (Epaisseur != null && Epaisseur <= 0) Epaisseur = null;
                if (Couvrance != null && Couvrance <= 0) Couvrance = null;
                if (string.IsNullOrWhiteSpace(CommentaireFabrication)) CommentaireFabrication = null;
                if (DateRequise != null && DateRequise == DateTime.MinValue) DateRequise = null;
                if (PourcentageHumidite != null && PourcentageHumidite <= 0) PourcentageHumidite = null;
                if (IdClient != null && IdClient == 0) IdClient = null;

                // Parameter names must match the placeholders in the SQL text assigned below. The
                // nullable properties cleared above are bound as null.
                commande.Parameters.Add("@idtransactiondetail", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idstockinitial", MySqlDbType.Int32).Value = IdStockInitial;
                commande.Parameters.Add("@idstockfinal", MySqlDbType.Int32).Value = IdStockFinal;
                commande.Parameters.Add("@date_envoi", MySqlDbType.DateTime).Value = DateEnvoi;
                commande.Parameters.Add("@datedebut", MySqlDbType.DateTime).Value = DateDebut;
                commande.Parameters.Add("@datefin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@idusager_creation", MySqlDbType.Int32).Value = IdUsagerCreation;
                commande.Parameters.Add("@idusager_approuve", MySqlDbType.Int32).Value = IdUsagerApprouve;
                commande.Parameters.Add("@idposte_fabrication_actuel", MySqlDbType.Int32).Value = IdPosteFabricationActuel;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = QteAProduire;
                // Convert.ToInt16 stores the flag as 1 for true and 0 for false;
                // UpdateEnAttenteApprobation uses the same encoding.
                commande.Parameters.Add("@attenteapprobation", MySqlDbType.Int16).Value = Convert.ToInt16(EnAttenteApprobation);
                commande.Parameters.Add("@qteproduite", MySqlDbType.Decimal).Value = QteProduiteEnCours;
                commande.Parameters.Add("@largeur", MySqlDbType.Decimal).Value = Largeur;
                commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Epaisseur;
                commande.Parameters.Add("@couvrance", MySqlDbType.Decimal).Value = Couvrance;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = CommentaireFabrication;
                commande.Parameters.Add("@daterequise", MySqlDbType.DateTime).Value = DateRequise;
                commande.Parameters.Add("@pourcentage_humidite", MySqlDbType.Decimal).Value = PourcentageHumidite;
                commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idlocalisationfabrication", MySqlDbType.Int32).Value = IdLocalisationFabrication;


                // The VALUES list is positional, so its order must follow the table's column order
                // exactly. The leading null lets the database generate the key that LastInsertedId
                // reads below.
                commande.CommandText = "insert into produit_fabrication values(null, @idtransactiondetail, @idstockinitial, @idstockfinal, @date_envoi, @datedebut, @datefin, @idusager_creation, @idusager_approuve, @idposte_fabrication_actuel, @qte, @attenteapprobation,@qteproduite,@largeur,@epaisseur,@couvrance,@commentaire,@daterequise,@pourcentage_humidite, @idsuccursale,@idclient,@idlocalisationfabrication);";
                commande.ExecuteNonQuery();
                // Clearing after execution lets the next write reuse the same command without
                // duplicate names. If ExecuteNonQuery throws, this line is skipped and the
                // parameters stay on the command.
                commande.Parameters.Clear();

                IdFabricationProduit = (int)commande.LastInsertedId;
            }

            /// <summary>
            /// Mise à jour de l'objet dans la bd
            /// </summary>
            /// <param name="commande"></param>
            public void Update(MySqlCommand commande)
            {
                // Applies the same cleanup as Insert, minus the transaction-line and approver ids,
                // which this statement never writes.
                if (DateDebut != null && DateDebut == DateTime.MinValue) DateDebut = null;
                if (DateFin != null && DateFin == DateTime.MinValue) DateFin = null;
                if (Largeur != null && Largeur <= 0) Largeur = null;
                if (Epaisseur != null && Epaisseur <= 0) Epaisseur = null;
                if (Couvrance != null && Couvrance <= 0) Couvrance = null;
                if (string.IsNullOrWhiteSpace(CommentaireFabrication)) CommentaireFabrication = null;
                if (DateRequise != null && DateRequise == DateTime.MinValue) DateRequise = null;
                if (PourcentageHumidite != null && PourcentageHumidite <= 0) PourcentageHumidite = null;
                if (IdClient != null && IdClient == 0) IdClient = null;

                // Only the WHERE clause uses this id. An id of 0, or one with no matching row,
                // changes nothing, and the affected-row count from ExecuteNonQuery is not checked.
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                commande.Parameters.Add("@idstockfinal", MySqlDbType.Int32).Value = IdStockFinal;
                commande.Parameters.Add("@datedebut", MySqlDbType.DateTime).Value = DateDebut;
                commande.Parameters.Add("@datefin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@idposte_fabrication_actuel", MySqlDbType.Int32).Value = IdPosteFabricationActuel;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = QteAProduire;
                commande.Parameters.Add("@largeur", MySqlDbType.Decimal).Value = Largeur;
                commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Epaisseur;
                commande.Parameters.Add("@couvrance", MySqlDbType.Decimal).Value = Couvrance;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = CommentaireFabrication;
                commande.Parameters.Add("@daterequise", MySqlDbType.DateTime).Value = DateRequise;
                commande.Parameters.Add("@pourcentage_humidite", MySqlDbType.Decimal).Value = PourcentageHumidite;
                commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idlocalisationfabrication", MySqlDbType.Int32).Value = IdLocalisationFabrication;

                // Rewrites final stock, dates, current post, quantity to produce, measures,
                // comment, required date, humidity, client and location. It leaves the produced
                // quantity, approval flag, approver and branch untouched; those have their own
                // methods or are written only by Insert.
                commande.CommandText = "update produit_fabrication set idstock_final = @idstockfinal,date_debut =  @datedebut, date_fin = @datefin, idposte_fabrication_encours = @idposte_fabrication_actuel, quantite_a_produire = @qte, largeur = @largeur, epaisseur = @epaisseur, couvrance = @couvrance, commentaire = @commentaire,date_requise = @daterequise, pourcentage_humidite = @pourcentage_humidite, idclient = @idclient, idlocalisation_fabrication = @idlocalisationfabrication where idfabrication_produit = @idfabrication_produit;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Méthode pour mettre à jour uniquement le poste d'opération courant.
            /// </summary>
            /// <param name="commande"></param>
            public void UpdatePosteFabricationActuel(MySqlCommand commande)
            {
                // Writes only the current post column and applies no null cleanup, so a post id of
                // 0 is stored as 0. CalculerStatutFabrication reads that 0 as planification.
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                commande.Parameters.Add("@idposte_fabrication_actuel", MySqlDbType.Int32).Value = IdPosteFabricationActuel;
                commande.CommandText = "update produit_fabrication set idposte_fabrication_encours = @idposte_fabrication_actuel where idfabrication_produit = @idfabrication_produit;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Méthode pour mettre à jour uniquement le flag d'approbation en attente.
            /// </summary>
            /// <param name="commande"></param>
            public void UpdateEnAttenteApprobation(MySqlCommand commande)
            {
                // Stores the pending-approval flag as 0 or 1, the same encoding Insert uses for
                // this column.
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                commande.Parameters.Add("@attenteapprobation", MySqlDbType.Int16).Value = Convert.ToInt16(EnAttenteApprobation);
                commande.CommandText = "update produit_fabrication set attente_approbation = @attenteapprobation where idfabrication_produit = @idfabrication_produit;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Méthode pour mettre à jour la sucursale
            /// </summary>
            /// <param name="commande"></param>
            public void UpdateIdSuccursale(MySqlCommand commande)
            {
                // Only Insert and this method write the branch id; Update leaves it out.
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                commande.CommandText = "update produit_fabrication set idsuccursale = @idsuccursale where idfabrication_produit = @idfabrication_produit;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Méthode pour mettre à jour uniquement la qte produite.
            /// </summary>
            /// <param name="commande"></param>
            public void UpdateQteProduite(MySqlCommand commande)
            {
                // Once the row exists, the produced quantity changes only through this method,
                // because Update leaves qte_produite out.
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                commande.Parameters.Add("@qteproduite", MySqlDbType.Decimal).Value = QteProduiteEnCours;
                commande.CommandText = "update produit_fabrication set qte_produite = @qteproduite where idfabrication_produit = @idfabrication_produit;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Méthode pour mettre à jour uniquement l'id de localisation de fabrication
            /// </summary>
            /// <param name="commande"></param>
            public void UpdateIdLocalisation(MySqlCommand commande)
            {
                // Update also writes this column; this path skips the other columns and every null
                // cleanup.
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                commande.Parameters.Add("@idloc", MySqlDbType.Int32).Value = IdLocalisationFabrication;
                commande.CommandText = "update produit_fabrication set idlocalisation_fabrication = @idloc where idfabrication_produit = @idfabrication_produit;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Supprime l'objet dans la bd
            /// </summary>
            /// <param name="commande"></param>
            public void Delete(MySqlCommand commande)
            {
                // Removes the manufacturing row by id only. This statement does not itself delete
                // the matching produit_fabrication_procede rows.
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                commande.CommandText = "delete from produit_fabrication where idfabrication_produit = @idfabrication_produit;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Maps each status to an upper-case label, in English when isAnglais is true and in
            /// French otherwise. Any value outside the seven handled cases yields an empty string,
            /// not an exception.
            /// </summary>
            public static string StatutToString(bool isAnglais, Statut status)
            {
                switch (status)
                {
                    case Statut.planification:
                        return isAnglais ? "PLANNING" : "PLANIFICATION";
                    case Statut.encours:
                        return isAnglais ? "IN PROGRESS" : "EN COURS";
                    case Statut.pause:
                        return isAnglais ? "ON BREAK" : "EN PAUSE";
                    case Statut.enattentefabrication:
                        return isAnglais ? "PENDING PRODUCTION" : "EN ATTENTE DE FABRICATION";
                    case Statut.enattenteapprobation:
                        return isAnglais ? "PENDING APPROVAL" : "EN ATTENTE D'APPROBATION";
                    case Statut.erreur:
                        return isAnglais ? "ISSUE REPORTED" : "PROBLÈME SIGNALÉ";
                    case Statut.complete:
                        return isAnglais ? "COMPLETED" : "COMPLÉTÉ";
                    default:
                        return string.Empty;
                }
            }
            /// <summary>
            /// Derives a status from counters and flags that the caller has loaded, checking in a
            /// fixed priority order: complete, error, approval, subcontracting, not started,
            /// running, paused, waiting. The first matching test wins. For example, with 2 of 5
            /// steps complete, none running, 1 paused and post 3, the result is pause.
            /// </summary>
            public static Fabrication.Statut CalculerStatutFabrication(Fabrication fab)
            {
                // Complete wins in two cases: all steps are done and no approval is required, or a
                // final stock id exists whatever the counters say. When both counts are 0 and no
                // approval is required, the equality holds, so the result is complete.
                if ((fab.NbreProcedeComplete == fab.NbreProcedeTotal && fab.DoitEtreApprouve == false) || fab.IdStockFinal > 0)
                    return Statut.complete;
                else
                {
                    // Checked before the approval flags, so a run that is flagged with an error
                    // and also awaits approval reports erreur.
                    if (fab.ErreurSignalee)
                    {
                        return Statut.erreur;
                    }
                    else if (fab.DoitEtreApprouve == true || fab.EnAttenteApprobation == true)
                    {
                        return Statut.enattenteapprobation;
                    }
                    else
                    {
                        // Subcontracted runs report encours before the post and counter checks. A
                        // subcontracted run with post 0 is therefore never planification.
                        if (fab.EnSousTraitance)
                        {
                            return Statut.encours;
                        }
                        else if (fab.IdPosteFabricationActuel == 0)
                        {
                            //Sa n'a même pas commencé...
                            return Statut.planification;
                        }
                        else if (fab.NbrProcedeEnCours > 0)
                        {
                            return Statut.encours;
                        }
                        else if (fab.NbrProcedeEnPause > 0)
                        {
                            return Statut.pause;
                        }
                        else if (fab.NbreProcedeComplete < fab.NbreProcedeTotal)
                            return Statut.enattentefabrication;

                    }

                }

                // Reached when no inner branch matches, for example when the completed count
                // exceeds the total; such cases fall back to planification.
                return Statut.planification;
            }
            /// <summary>
            /// Blends two percentages with equal weight: completed steps over total steps, and
            /// produced over planned quantity capped at 100. For example, 3 of 4 steps (75) with 80
            /// produced out of 50 (160, capped to 100) gives 87.5, returned as 87.50.
            /// </summary>
            public static decimal CalculerProgression(int nbProcedesCompletes, int nbTotalProcedes, decimal qteProduite, decimal qteAProduire)
            {
                // The cast to decimal avoids integer division; 1 of 3 gives 33.333… before
                // rounding. A total of zero counts as 0 percent instead of dividing by zero.
                decimal progressionProcedes = nbTotalProcedes > 0 ? (decimal)nbProcedesCompletes / nbTotalProcedes * 100 : 0;
                decimal progressionQuantite = qteAProduire > 0 ? (qteProduite / qteAProduire) * 100 : 0;
                // Only the quantity part is capped, so overproduction cannot lift that half above
                // 50 points.
                progressionQuantite = Math.Min(progressionQuantite, 100);
                decimal progressionGlobale = (progressionProcedes * 0.5m) + (progressionQuantite * 0.5m);

                // Checked before the zero case, so all-zero input (0 of 0 steps, 0 of 0 quantity)
                // returns 100. Done steps with a met quantity return exactly 100 even when the
                // blend is lower.
                if (nbProcedesCompletes == nbTotalProcedes && qteProduite >= qteAProduire)
                    return 100;

                // Returns 0 when nothing has been completed or produced. Because of the 100 check
                // above, this applies only when at least one step exists or the planned quantity
                // is positive.
                if (nbProcedesCompletes == 0 && qteProduite == 0)
                    return 0;

                // Rounds the blend to two decimals with Math.Round's default banker's rounding for
                // decimal; for example, 2 of 4 steps with 30 of 60 produced gives 50.
                return Math.Round(progressionGlobale, 2);
            }


            /// <summary>
            /// Classe représentant un procédé appliqué pour une fabrication de produit.
            /// Les procedes possible pour chaque fabrication peuvent varier, elle dépend du procédé de fabrication utilisé au démarrage de la fabrication.
            /// </summary>
            public partial class Procede
            {
                /// <summary>
                /// Id de la fabrication de ce procédé
                /// </summary>
                public int IdFabricationProduit{get;set;}
                /// <summary>
                /// id du procédé utilisé pour cette fabrication.
                /// </summary>
                public int IdProcedeFabrication { get; set; }
                /// <summary>
                /// Nom du procede de fabrication.
                /// </summary>
                public string NomProcede { get; set; }
                /// <summary>
                /// Indique si le procédé a été fait complètement
                /// </summary>
                public bool Complete { get; set; }
                /// <summary>
                /// Indique si le procédé a été débuté
                /// </summary>
                public bool EnCours { get; set; }
                /// <summary>
                /// Indique si le procédé a déjà été débuté.
                /// </summary>
                public bool Debute { get; set; }
                /// <summary>
                /// Indique si on a besoin d'aller chercher une autre info pour ce procédé. 
                /// Utilisé pour la salle découpe, afin de savoir, de combien il faut diviser la largeur sur les rolls.
                /// Variable pouvant être utilisée au besoin pour d'autres procédés...
                /// </summary>
                public string OptionSupplementaire { get; set; }
                /// <summary>
                /// Id de la ligne facture où on retrouve le pro-rata XT. Peut-être null
                /// </summary>
                public int? IdTransactionDetailProcede { get; set; }
                /// <summary>
                /// Id du poste de fabrication où s'est déroulé le procédé de fabrication.
                /// </summary>
                public int IdPosteFabrication { get; set; }
                /// <summary>
                /// Usager qui a approuvé le procede à un moment dans le processus de fabrication. Peut-être null si approuvé à la fin du procédé directement.
                /// </summary>
                public int? IdUsagerApprouve { get; set; }
                /// <summary>
                /// Nom de la personne qui a approuvé le procédé.
                /// </summary>
                public string ApprouvePar { get; set; }
                /// <summary>
                /// Indique si une erreur a été signalée pour ce procédé
                /// </summary>
                public bool ErreurSignalee { get; set; }
                /// <summary>
                /// Id de la fabrication en sous-traitance.
                /// </summary>
                public int? IdFabricationSousTraitance { get; set; }
                /// <summary>
                /// Indique si l'on peut faire ce procédé en sous-traitance, 
                /// </summary>
                public bool PeutEtreFaitEnSousTraitance { get; set; }
                /// <summary>
                /// Indique si l'employé à besoin d'approbation pour compléter ce procédé
                /// </summary>
                public bool DoitEtreApprouve { get; set; }
                /// <summary>
                /// Description plus détaillé produit pour le rapport. Ex. 'Largeur 1/3' pour un joint de 1/3 ou '2/3' est un joint de 2/3 pour la machine à joint.
                /// </summary>
                public string DescriptionProduit { get; set; }
                /// <summary>
                /// Description détaillée de l'erreur signalée.
                /// </summary>
                public string ErreurDetail { get; set; }
                /// <summary>
                /// UM and QteProduite belong to one step; the Insert below writes QteProduite but
                /// not UM.
                /// </summary>
                public string UM { get; set; }
                public decimal QteProduite { get; set; }
                /// <summary>
                /// Leaves every property at its default: zero ids, false flags and null strings.
                /// </summary>
                public Procede()
                {
                }
                /// <summary>
                /// Sets only the stored fields of a step. NomProcede, EnCours, Debute,
                /// IdPosteFabrication, ApprouvePar, PeutEtreFaitEnSousTraitance, DescriptionProduit
                /// and UM keep their defaults.
                /// </summary>
                public Procede(int idfabricationproduit,int idprocede_fabrication, bool complete, int? idtransactiondetailprocede, string option, int? idusagerapprouve, bool erreursignalee, int? idfabsoustraitance, bool doitetreapprouve, string erreurdetail, decimal qteProduite)
                {
                    IdFabricationProduit = idfabricationproduit;
                    IdProcedeFabrication = idprocede_fabrication;
                    Complete = complete;
                    IdTransactionDetailProcede = idtransactiondetailprocede;
                    OptionSupplementaire = option;
                    IdUsagerApprouve = idusagerapprouve;
                    ErreurSignalee = erreursignalee;
                    IdFabricationSousTraitance = idfabsoustraitance;
                    DoitEtreApprouve = doitetreapprouve;
                    ErreurDetail = erreurdetail;
                    QteProduite = qteProduite;
                }

                /// <summary>
                /// Adds one step row linked to IdFabricationProduit. Insert on the parent should
                /// have set that id first, otherwise the row carries the id of 0.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    // Like the parent's Insert, this turns zero ids and a blank option into null
                    // on the object itself before binding.
                    if (IdTransactionDetailProcede != null && IdTransactionDetailProcede == 0) IdTransactionDetailProcede = null;
                    if (string.IsNullOrWhiteSpace(OptionSupplementaire)) OptionSupplementaire = null;
                    if (IdUsagerApprouve != null && IdUsagerApprouve == 0) IdUsagerApprouve = null;
                    if (IdFabricationSousTraitance != null && IdFabricationSousTraitance == 0) IdFabricationSousTraitance = null;

                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idprocede_fabrication", MySqlDbType.Int32).Value = IdProcedeFabrication;
                    // The three boolean flags go in as 0 or 1 through Convert.ToInt16, as in the
                    // parent table.
                    commande.Parameters.Add("@complete", MySqlDbType.Int16).Value = Convert.ToInt16(Complete);
                    commande.Parameters.Add("@idtransactiondetail", MySqlDbType.DateTime).Value = IdTransactionDetailProcede;
                    commande.Parameters.Add("@option_supplementaire", MySqlDbType.String).Value = OptionSupplementaire;
                    commande.Parameters.Add("@idusager_approuve", MySqlDbType.Int32).Value = IdUsagerApprouve;
                    commande.Parameters.Add("@erreursignalee", MySqlDbType.Int16).Value = Convert.ToInt16(ErreurSignalee);
                    commande.Parameters.Add("@idfabsoustraitant", MySqlDbType.Int32).Value = IdFabricationSousTraitance;
                    commande.Parameters.Add("@doitetreapprouve", MySqlDbType.Int16).Value = Convert.ToInt16(DoitEtreApprouve);
                    commande.Parameters.Add("@qteproduite", MySqlDbType.Decimal).Value = QteProduite;

                    // The VALUES list is positional and has no generated key, so its order must
                    // follow the table's columns. The tenth value is sent as a literal null, and
                    // ErreurDetail is not written by this statement.
                    commande.CommandText = "insert into produit_fabrication_procede values(@idfabrication_produit,@idprocede_fabrication, @complete, @idtransactiondetail,@option_supplementaire,@idusager_approuve,@erreursignalee,@idfabsoustraitant,@doitetreapprouve,null,@qteproduite);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
        }
    }
}
