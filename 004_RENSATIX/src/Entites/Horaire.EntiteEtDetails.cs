/*
 * Maps rows of the horaire table and its related tables (horaire_detail,
 * horaire_detail_fournisseur_s, horaire_detail_occurence, horaire_rappel, horaire_assignation,
 * horaire_categorie) to objects, and writes them back with parameterized MySqlConnector
 * statements. Most writes come in two forms. One builds its own Connexion from the optional
 * database and address, then opens the connection only around a single statement. The other takes
 * a caller's MySqlCommand whose connection is already open, runs the statement and clears the
 * parameters so the same command can carry the next write. Inserts depend on the column order of
 * each table and copy the generated id back into the object; static helpers turn the enums into
 * French or English labels.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace RENSATIX.Entites
{
    /// <summary>
    /// One row of the horaire table. The nested types (detail, supplier link, occurrence, reminder,
    /// assignation, category) are reached as Horaire.X and link back to it through an IdHoraire or
    /// IdHoraireDetail value.
    /// </summary>
    public class Horaire
    {

        /// <summary>
        /// Key used in the WHERE clause of every update here. It holds whatever the constructor
        /// received until Insert replaces it with the id the server generated.
        /// </summary>
        public int IdHoraire { get; set; }

        public int IdClient { get; set; }

        public int IdUsager { get; set; }

        public int IdSuccursale { get; set; }

        public int? IdTransaction { get; set; }

        /// <summary>
        /// Written as the enum's integer value through a cast, so the number stored in type_horaire
        /// is the member's position in TypeHoraire.
        /// </summary>
        public TypeHoraire TypeDeHoraire { get; set; }

        /// <summary>
        /// Written like TypeDeHoraire, as the integer value of DispositionMateriel, into
        /// disposition_materiel.
        /// </summary>
        public DispositionMateriel DispositionDuMateriel { get; set; }

        /// <summary>
        /// Nullable id matched against horaire_categorie ids. HoraireCategorie.EstUtilise searches
        /// horaire.idcategorie_horaire for this value.
        /// </summary>
        public int? IdCategorieHoraire { get; set; }

        public string Lieu { get; set; }

        /// <summary>
        /// Plain int written as is into the rappel column; nothing in this class converts it.
        /// </summary>
        public int Rappel { get; set; }

        /// <summary>
        /// Copies all ten arguments without checks, so a null lieu or an unset id is written later
        /// exactly as given.
        /// </summary>
        public Horaire(int idhoraire, int idclient, int idusager, int idsuccursale, int? idtransaction, TypeHoraire typeHor, DispositionMateriel disposition, int? idcategoriehoraire, string lieu, int rappel)
        {
            IdHoraire = idhoraire;
            IdClient = idclient;
            IdUsager = idusager;
            IdSuccursale = idsuccursale;
            IdTransaction = idtransaction;
            TypeDeHoraire = typeHor;
            DispositionDuMateriel = disposition;
            IdCategorieHoraire = idcategoriehoraire;
            Lieu = lieu;
            Rappel = rappel;
        }

        #region Methodes

        /// <summary>
        /// Standalone insert: it opens its own connection, writes one horaire row and stores the
        /// new key in IdHoraire. The using block disposes the Connexion when it ends, even if the
        /// statement throws.
        /// </summary>
        public void Insert(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database, address))
            {
                // The command comes from the Connexion. Parameters are bound by name, so adding
                // them before CommandText is set is fine.
                MySqlCommand commande = con.MySqlCommande;

                commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                // IdTransaction and IdCategorieHoraire are nullable, and their null is assigned
                // directly as the parameter value.
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = IdTransaction;
                // The enum is cast to int and sent with an Int16 type. For example,
                // TypeHoraire.cueillette is sent as 2.
                commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeDeHoraire;
                commande.Parameters.Add("@disposition", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
                commande.Parameters.Add("@idcategoriehoraire", MySqlDbType.Int32).Value = IdCategorieHoraire;
                commande.Parameters.Add("@lieu", MySqlDbType.String).Value = Lieu;
                commande.Parameters.Add("@rappel", MySqlDbType.Int32).Value = Rappel;

                // A positional insert: the first column receives null and the nine parameters fill
                // the next columns in table order. Adding, removing or reordering a column in
                // horaire breaks this statement.
                commande.CommandText = "insert into horaire values(null, @idclient, @idusager,@idsuccursale,@idtransaction,@typeHoraire,@disposition,@idcategoriehoraire,@lieu,@rappel);";

                // The connection is open only for this one statement. If ExecuteNonQuery throws,
                // Close is skipped and only the disposal of the Connexion at the end of the using
                // block still runs.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();

                // LastInsertedId is a long kept on the command, so it can still be read after
                // Close and Clear. Convert.ToInt32 throws an OverflowException if it exceeds
                // int.MaxValue.
                IdHoraire = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Same insert on a caller's command. The connection is neither opened nor closed here, so
        /// the caller must open it first. This lets several writes share one connection, and a
        /// transaction if the caller has set one on the command.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            

            commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
            commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeDeHoraire;
            commande.Parameters.Add("@disposition", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
            commande.Parameters.Add("@idcategoriehoraire", MySqlDbType.Int32).Value = IdCategorieHoraire;
            commande.Parameters.Add("@lieu", MySqlDbType.String).Value = Lieu;
            commande.Parameters.Add("@rappel", MySqlDbType.Int32).Value = Rappel;

            commande.CommandText = "insert into horaire values(null, @idclient, @idusager,@idsuccursale,@idtransaction,@typeHoraire,@disposition,@idcategoriehoraire,@lieu,@rappel);";

            // If this throws, the Clear below never runs, and the nine parameters stay on the
            // caller's command.
            commande.ExecuteNonQuery();

            // Clearing lets the next method on the same command add the same parameter names
            // again, without leftovers from this statement.
            commande.Parameters.Clear();

            // Read after Clear. The value is the id from this insert, as long as no other
            // statement has run on the command in between.
            IdHoraire= Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Rewrites all nine data columns of the row whose idhoraire equals IdHoraire. The
        /// affected-row count is discarded, so an IdHoraire that matches no row changes nothing and
        /// raises no error.
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database, address))
            {
                MySqlCommand commande = con.MySqlCommande;

                // @idhoraire appears only in the WHERE clause; the key itself is never changed.
                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeDeHoraire;
                commande.Parameters.Add("@disposition", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
                commande.Parameters.Add("@idcategoriehoraire", MySqlDbType.Int32).Value = IdCategorieHoraire;
                commande.Parameters.Add("@lieu", MySqlDbType.String).Value = Lieu;
                commande.Parameters.Add("@rappel", MySqlDbType.Int32).Value = Rappel;

                // The column names differ from the parameter and property names (type_horaire,
                // disposition_materiel, idcategorie_horaire), so a rename must change both sides.
                commande.CommandText = "update horaire set idclient = @idclient, idusager = @idusager,idsuccursale = @idsuccursale, " +
                    "idtransaction = @idtransaction,type_horaire = @typeHoraire,disposition_materiel = @disposition," +
                    "idcategorie_horaire = @idcategoriehoraire, lieu = @lieu, rappel = @rappel where idhoraire = @idhoraire;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Command form of Update: the caller keeps the connection open, and the parameters are
        /// cleared afterwards for reuse.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            

            commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
            commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
            commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeDeHoraire;
            commande.Parameters.Add("@disposition", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
            commande.Parameters.Add("@idcategoriehoraire", MySqlDbType.Int32).Value = IdCategorieHoraire;
            commande.Parameters.Add("@lieu", MySqlDbType.String).Value = Lieu;
            commande.Parameters.Add("@rappel", MySqlDbType.Int32).Value = Rappel;

            commande.CommandText = "update horaire set idclient = @idclient, idusager = @idusager,idsuccursale = @idsuccursale, " +
                "idtransaction = @idtransaction,type_horaire = @typeHoraire,disposition_materiel = @disposition," +
                "idcategorie_horaire = @idcategoriehoraire, lieu = @lieu, rappel = @rappel where idhoraire = @idhoraire;";

            // An exception here skips the Clear, leaving ten parameters on the shared command.
            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        public void Delete(string database = null, string address = null)
        {

        }

        /// <summary>
        /// Writes only type_horaire and disposition_materiel for this IdHoraire. Every other column
        /// keeps its stored value, even if the object's properties differ.
        /// </summary>
        public void UpdateTypeHoraireEtDispositionMateriel(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database, address))
            {
                MySqlCommand commande = con.MySqlCommande;

                // Only three parameters, because the statement touches only two columns plus the
                // key.
                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeDeHoraire;
                commande.Parameters.Add("@disposition", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;

                commande.CommandText = "update horaire set type_horaire = @typeHoraire,disposition_materiel = @disposition where idhoraire = @idhoraire;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Command form of the two-column update. The connection must already be open, and the
        /// parameters are cleared after a successful run.
        /// </summary>
        public void UpdateTypeHoraireEtDispositionMateriel(MySqlCommand commande)
        {
           

            commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
            commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeDeHoraire;
            commande.Parameters.Add("@disposition", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;

            commande.CommandText = "update horaire set type_horaire = @typeHoraire,disposition_materiel = @disposition where idhoraire = @idhoraire;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes type_horaire, disposition_materiel and idcategorie_horaire together. A null
        /// IdCategorieHoraire is sent as null for that column.
        /// </summary>
        public void UpdateTypeHoraireEtDispositionMaterielEtCategorieHoraire(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database, address))
            {
                MySqlCommand commande = con.MySqlCommande;

                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeDeHoraire;
                commande.Parameters.Add("@disposition", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
                commande.Parameters.Add("@idcategoriehoraire", MySqlDbType.Int32).Value = IdCategorieHoraire;

                // As in the narrower update, every column not listed here keeps its stored value.
                commande.CommandText = "update horaire set type_horaire = @typeHoraire,disposition_materiel = @disposition,idcategorie_horaire = @idcategoriehoraire where idhoraire = @idhoraire;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Command form of the three-column update, under the same open-connection and
        /// parameter-clearing rules as the other overloads that take a command.
        /// </summary>
        public void UpdateTypeHoraireEtDispositionMaterielEtCategorieHoraire(MySqlCommand commande)
        {
            

            commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
            commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeDeHoraire;
            commande.Parameters.Add("@disposition", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
            commande.Parameters.Add("@idcategoriehoraire", MySqlDbType.Int32).Value = IdCategorieHoraire;

            commande.CommandText = "update horaire set type_horaire = @typeHoraire,disposition_materiel = @disposition,idcategorie_horaire = @idcategoriehoraire where idhoraire = @idhoraire;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }
        #endregion
        #region Enumérations
        /// <summary>
        /// Members have no explicit values, so they number from 0: installation=0, livraison=1,
        /// cueillette=2, rendezvous=3, personnel=4, demandeServices=5, tous=6. These numbers are
        /// what is stored in type_horaire, so inserting or reordering members changes the meaning
        /// of existing rows.
        /// </summary>
        public enum TypeHoraire
        {
            installation,
            livraison,
            cueillette,
            rendezvous,
            personnel,
            demandeServices,
            tous
        }
        /// <summary>
        /// Implicit values na=0, materielSurPlace=1, aRamasserParFS=2, stored in
        /// disposition_materiel. The trailing comma after the last member is allowed in C#.
        /// </summary>
        public enum DispositionMateriel
        {
            na, //NA
            materielSurPlace,
            aRamasserParFS,
        }

        /// <summary>
        /// Explicit values whose labels in TypeTempsRappelToString show a pattern. Values under 100
        /// are minutes (15 gives "15 minutes before"), 100 plus n means n hours (112 gives "12
        /// hours before"), and 1000 plus n means n days (1007 gives "1 week before", 1014 gives "2
        /// weeks before"). Any other integer cast to TempsRappel has no label.
        /// </summary>
        public enum TempsRappel
        {
            aucun = 0,
            cinqmin = 5,
            quinzemin = 15,
            trentemin = 30,
            uneheure = 101,
            deuxheure = 102,
            douzeheure = 112,
            unjour = 1001,
            deuxjour=1002,
            troisjour=1003,
            quatrejours=1004,
            unesemaine=1007,
            deuxsemaine=1014
        }
        #endregion
        #region Helper
        /// <summary>
        /// Label for a schedule type in English when anglais is true, otherwise in French.
        /// installation gives the same text in both languages. demandeServices, tous and any
        /// undeclared value cast to the enum fall to default and return string.Empty.
        /// </summary>
        public static string GetTypeToString(Horaire.TypeHoraire type, bool anglais)
        {
            switch(type)
            {
                // Example: cueillette with anglais=true returns "Pick up"; with false it returns
                // "Cueillette".
                case Horaire.TypeHoraire.cueillette:
                    if (anglais)
                        return "Pick up";
                    else
                        return "Cueillette";
                case Horaire.TypeHoraire.installation:
                    return "Installation";
                case Horaire.TypeHoraire.livraison:
                    if (anglais)
                        return "Delivery";
                    else
                        return "Livraison";
                case Horaire.TypeHoraire.rendezvous:
                    if (anglais)
                        return "Appointment";
                    else
                        return "Rendez-vous";
                case Horaire.TypeHoraire.personnel:
                    if (anglais)
                        return "Personal";
                    else
                        return "Personnel";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Label for a material disposition. na returns "N/A" whatever the language, and a value
        /// outside the three members returns string.Empty.
        /// </summary>
        public static string DispositionDuMaterielToString(Horaire.DispositionMateriel dispositionMateriel, bool anglais)
        {
            switch (dispositionMateriel)
            {
                case Horaire.DispositionMateriel.na:
                    return "N/A"; //NA
                // The English and French texts use different abbreviations, so each branch is
                // written out separately.
                case Horaire.DispositionMateriel.aRamasserParFS:
                    if (anglais)
                        return "To pick up by the s.p.";
                    else
                        return "À ramasser par le f.s.";
                case Horaire.DispositionMateriel.materielSurPlace:
                    if (anglais)
                        return "Material on site";
                    else
                        return "Matériel sur place";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Label for a reminder delay, keyed on the explicit enum values. For example,
        /// (TempsRappel)101 with anglais=false matches uneheure and returns "1 heure avant".
        /// (TempsRappel)60 matches no case and returns string.Empty.
        /// </summary>
        public static string TypeTempsRappelToString(Horaire.TempsRappel temps, bool anglais)
        {
            switch (temps)
            {
                // aucun (0) gets a label of its own, "None" or "Aucun", so an empty result always
                // means an unknown value, never a zero delay.
                case Horaire.TempsRappel.aucun:
                    if (anglais)
                        return "None";
                    else
                        return "Aucun";
                case Horaire.TempsRappel.cinqmin:
                    if (anglais)
                        return "5 minutes before";
                    else
                        return "5 minutes avant";
                case Horaire.TempsRappel.quinzemin:
                    if (anglais)
                        return "15 minutes before";
                    else
                        return "15 minutes avant";
                case Horaire.TempsRappel.trentemin:
                    if (anglais)
                        return "30 minutes before";
                    else
                        return "30 minutes avant";
                case Horaire.TempsRappel.uneheure:
                    if (anglais)
                        return "1 hour before";
                    else
                        return "1 heure avant";
                case Horaire.TempsRappel.deuxheure:
                    if (anglais)
                        return "2 hours before";
                    else
                        return "2 heures avant";
                case Horaire.TempsRappel.douzeheure:
                    if (anglais)
                        return "12 hours before";
                    else
                        return "12 heures avant";
                case Horaire.TempsRappel.unjour:
                    if (anglais)
                        return "1 day before";
                    else
                        return "1 jour avant";
                case Horaire.TempsRappel.deuxjour:
                    if (anglais)
                        return "2 days before";
                    else
                        return "2 jours avant";
                case Horaire.TempsRappel.troisjour:
                    if (anglais)
                        return "3 days before";
                    else
                        return "3 jours avant";
                case Horaire.TempsRappel.quatrejours:
                    if (anglais)
                        return "4 days before";
                    else
                        return "4 jours avant";
                case Horaire.TempsRappel.unesemaine:
                    if (anglais)
                        return "1 week before";
                    else
                        return "1 semaine avant";
                case Horaire.TempsRappel.deuxsemaine:
                    if (anglais)
                        return "2 weeks before";
                    else
                        return "2 semaines avant";
                default:
                    return string.Empty;
            }
        }
        #endregion
        #region HoraireDetail
        /// <summary>
        /// One row of horaire_detail: a dated span attached to a horaire through IdHoraire. Its
        /// methods persist only IdHoraire, DateDebut, DateFin, AllDay, IdStatut and Commentaire,
        /// with IdHoraireDetail as the key. The many display properties below are never written by
        /// this class.
        /// </summary>
        public class HoraireDetail
        {

            public int IdHoraireDetail { get; set; }

            /// <summary>
            /// Parent key, copied into the insert. Update and Update2 never write it, so they
            /// cannot move a detail to another horaire.
            /// </summary>
            public int IdHoraire { get; set; }

            public DateTime DateDebut { get; set; }

            public DateTime DateFin { get; set; }

            /// <summary>
            /// Stored through Convert.ToInt16, so true becomes 1 and false becomes 0 in the allday
            /// column.
            /// </summary>
            public bool AllDay { get; set; }

            /// <summary>
            /// Stored status id. ReporteAnnule does not read this; it reads NumeroStatut.
            /// </summary>
            public int IdStatut { get; set; }

            public string Commentaire { get; set; }

            /// <summary>
            /// Neither set by the constructor nor written by any method here.
            /// </summary>
            public bool InclureWeekEnd { get; set; }

            /// <summary>
            /// The parameter IdStatut has the same name as the property, which is why the
            /// assignment needs this. Lieu starts as string.Empty, and every other display property
            /// keeps its default (null, 0 or false) until something sets it.
            /// </summary>
            public HoraireDetail(int idhorairedetail, int idhoraire, DateTime datedebut, DateTime datefin, bool allday,int IdStatut, string commentaire)
            {
                IdHoraireDetail = idhorairedetail;
                IdHoraire = idhoraire;
                DateDebut = datedebut;
                DateFin = datefin;
                AllDay = allday;
                this.IdStatut = IdStatut;
                Commentaire = commentaire;
                Lieu = string.Empty;
            }

            #region utilisé pour l'affichage

            /// <summary>
            /// From here to the end of the region, the properties exist for display only. Several
            /// repeat fields of Horaire (IdClient, TypeDeHoraire, Lieu, Rappel and others), but no
            /// method in this class reads them for a write.
            /// </summary>
            public string NomClient { get; set; }

            public string NomUsager { get; set; }

            public string NomSuccursale { get; set; }

            public int? ReferenceTransaction { get; set; }

            public string TypeHoraireDescription { get; set; }

            public string DispositionDescription { get; set; }

            public string CategorieHoraireDescription { get; set; }

            public string NomFournisseur { get; set; }

            public string CodeFournisseur { get; set; }

            public string StatutDescription { get; set; }

            public int IdLivraison { get; set; }

            public string NumeroLivraison { get; set; }

            public int Ordre { get; set; }

            public InstallationTemps ReserveTemps { get; set; }

            public int IdClient { get; set; }

            public int IdUsager { get; set; }

            public int IdSuccursale { get; set; }

            public int? IdTransaction { get; set; }

            public int? IdNoteClient { get; set; }

            public TypeHoraire TypeDeHoraire { get; set; }

            public DispositionMateriel DispositionDuMateriel { get; set; }

            public int? IdCategorieHoraire { get; set; }

            public string Lieu { get; set; }

            public int Rappel { get; set; }

            /// <summary>
            /// Both lists start null, because the constructor does not create them.
            /// </summary>
            public List<string> UsagerSelectionnes { get; set; }

            public List<string> FournisseurSelectionnes { get; set; }

            public string NumeroClient { get; set; }

            public string ImageFournisseur { get; set; }

            public string ReferenceText { get; set; }

            public string CouleurDetail { get; set; }

            public string RecurrenceRule { get; set; }

            public bool EstDansRoutage { get; set; }

            public bool AutreCompagnie { get; set; }

            public string DateDebutString { get; set; }

            public string HeureDebut { get; set; }

            public string HeureFin { get; set; }

            public int NumeroStatut { get; set; }

            public string NbreUnites { get; set; }

            public string Etages { get; set; }

            public string TempsReserve { get; set; }

            public string Vehicule { get; set; }

            public string CouleurStatut { get; set; }

            public string DispositionDuMaterielNom { get; set; }

            public string DateDebutAffichee { get; set; }

            public string DateFinAffichee { get; set; }

            public string NomProjetContracteur { get; set; }

            public int? IdProjetContracteur { get; set; }

            public bool DocRemis { get; set; }

            public int IdFournisseur { get; set; }

            public string CouleurFournisseur { get; set; }

            public string NumeroDemande { get; set; }

            public string CouleurStatutDemandeService { get; set; }

            public string StatutDemandeService { get; set; }

            public int StatutDemandeServiceINT { get; set; }

            public string ReponseFournisseur { get; set; }

            public bool DemandeServiceMisAJour { get; set; }

            public string TitreRDV { get; set; }

            public int IdStatutRDV { get; set; }

            /// <summary>
            /// Computed on each read from NumeroStatut, not IdStatut, and has no setter. It is true
            /// only when NumeroStatut is 5 or 6.
            /// </summary>
            public bool ReporteAnnule { get { return NumeroStatut == 5 || NumeroStatut == 6; } }

            public int IdOccurence { get; set; }

            public string AdresseCompleteSuccursale { get; set; }

            public string AdresseProjetContracteur { get; set; }

            #endregion

            #region Methodes

            /// <summary>
            /// Standalone insert of one detail row. IdHoraire is written as it stands, so after
            /// Horaire.Insert the parent's generated IdHoraire has to be copied here before this
            /// call.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {

                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                    commande.Parameters.Add("@date_debut", MySqlDbType.DateTime).Value = DateDebut;
                    commande.Parameters.Add("@date_fin", MySqlDbType.DateTime).Value = DateFin;
                    commande.Parameters.Add("@allday", MySqlDbType.Int16).Value = Convert.ToInt16(AllDay);
                    commande.Parameters.Add("@idstatut", MySqlDbType.Int32).Value = IdStatut;
                    commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire;

                    // Positional insert: null first, then six values in table column order. The
                    // table must keep exactly this column order.
                    commande.CommandText = "insert into horaire_detail values(null, @idhoraire, @date_debut,@date_fin,@allday,@idstatut,@commentaire);";

                    // The connection is open only for the statement. An exception skips Close and
                    // Clear, leaving cleanup to the end of the using block.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    // The new key is stored in IdHoraireDetail. Convert.ToInt32 throws if
                    // LastInsertedId is above int.MaxValue.
                    IdHoraireDetail = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Command form of the detail insert. The caller must have opened the connection, and
            /// the parameters are cleared so the next statement on the command can reuse the names.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {

                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                commande.Parameters.Add("@date_debut", MySqlDbType.DateTime).Value = DateDebut;
                commande.Parameters.Add("@date_fin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@allday", MySqlDbType.Int16).Value = Convert.ToInt16(AllDay);
                commande.Parameters.Add("@idstatut", MySqlDbType.Int32).Value = IdStatut;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire;

                commande.CommandText = "insert into horaire_detail values(null, @idhoraire, @date_debut,@date_fin,@allday,@idstatut,@commentaire);";


                commande.ExecuteNonQuery();

                commande.Parameters.Clear();

                // Read after Clear; this still holds this insert's id, since no statement has run
                // on the command in between.
                IdHoraireDetail = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// pooling defaults to true and is passed as the third argument to Connexion. The other
            /// detail methods call the two-argument constructor.
            /// </summary>
            public void Update(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                    commande.Parameters.Add("@date_debut", MySqlDbType.DateTime).Value = DateDebut;
                    commande.Parameters.Add("@date_fin", MySqlDbType.DateTime).Value = DateFin;
                    commande.Parameters.Add("@allday", MySqlDbType.Int16).Value = Convert.ToInt16(AllDay);
                    commande.Parameters.Add("@idstatut", MySqlDbType.Int32).Value = IdStatut;
                    commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire;

                    // Rewrites the five data columns of the row matched by IdHoraireDetail.
                    // idhoraire is not in the SET list, so the parent link stays as stored.
                    commande.CommandText = "update horaire_detail set date_debut = @date_debut, date_fin = @date_fin, allday = @allday, idstatut = @idstatut, commentaire = @commentaire where idhoraire_detail = @idhoraire_detail;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
                
            }

            /// <summary>
            /// Command form of Update under another name: same statement and parameters, no Open or
            /// Close, and the parameters are cleared after a successful run.
            /// </summary>
            public void Update2(MySqlCommand commande)
            {
                

                commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                commande.Parameters.Add("@date_debut", MySqlDbType.DateTime).Value = DateDebut;
                commande.Parameters.Add("@date_fin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@allday", MySqlDbType.Int16).Value = Convert.ToInt16(AllDay);
                commande.Parameters.Add("@idstatut", MySqlDbType.Int32).Value = IdStatut;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire;

                commande.CommandText = "update horaire_detail set date_debut = @date_debut, date_fin = @date_fin, allday = @allday, idstatut = @idstatut, commentaire = @commentaire where idhoraire_detail = @idhoraire_detail;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Changes only idstatut for this IdHoraireDetail. The dates and comment in the
            /// database keep their values even if the object's properties differ.
            /// </summary>
            public void UpdateStatut(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                    commande.Parameters.Add("@idstatut", MySqlDbType.Int32).Value = IdStatut;

                    commande.CommandText = "update horaire_detail set idstatut = @idstatut where idhoraire_detail = @idhoraire_detail;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command form of UpdateStatut; the caller keeps the connection open across calls.
            /// </summary>
            public void UpdateStatut(MySqlCommand commande)
            {
                

                commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                commande.Parameters.Add("@idstatut", MySqlDbType.Int32).Value = IdStatut;

                commande.CommandText = "update horaire_detail set idstatut = @idstatut where idhoraire_detail = @idhoraire_detail;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes every supplier link of this detail in one statement. Followed by
            /// HoraireDetailFournisseur.Insert for each supplier, this rewrites the whole set.
            /// </summary>
            public void DeleteFournisseurs(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;

                    commande.CommandText = "delete from horaire_detail_fournisseur_s where idhoraire_detail = @idhoraire_detail";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command form of DeleteFournisseurs. Run on the same open connection before the
            /// inserts, it replaces the links in sequence.
            /// </summary>
            public void DeleteFournisseurs(MySqlCommand commande)
            {
               

                commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;

                commande.CommandText = "delete from horaire_detail_fournisseur_s where idhoraire_detail = @idhoraire_detail";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            #endregion
            #region HoraireDetailFournisseur
            /// <summary>
            /// Link row between a detail and a supplier in horaire_detail_fournisseur_s. The two
            /// ids together identify the row for Delete.
            /// </summary>
            public class HoraireDetailFournisseur
            {
                public int IdHoraireDetail { get; set; }

                public int IdFournisseur { get; set; }

                public HoraireDetailFournisseur(int idhorairedetail, int idfournisseur)
                {
                    IdHoraireDetail = idhorairedetail;
                    IdFournisseur = idfournisseur;
                }

                #region Methodes

                public void Insert(string database = null, string address = null)
                {
                    using (Connexion con = new Connexion(database, address))
                    {
                        MySqlCommand commande = con.MySqlCommande;

                        commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                        commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = IdFournisseur;

                        // Two positional values in column order. Whether a duplicate pair is
                        // rejected depends on the table's keys, which this code does not check.
                        commande.CommandText = "insert into horaire_detail_fournisseur_s values(@idhoraire_detail,@idfourn);";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Command form of the link insert. The caller opens the connection, and the
                /// parameters are cleared so it can be called in a loop on one command.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    
                    commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                    commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = IdFournisseur;

                    commande.CommandText = "insert into horaire_detail_fournisseur_s values(@idhoraire_detail,@idfourn);";

                    commande.ExecuteNonQuery();

                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Removes only the row matching both IdHoraireDetail and IdFournisseur, unlike
                /// HoraireDetail.DeleteFournisseurs, which removes all of a detail's links.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion con = new Connexion(database, address))
                    {
                        MySqlCommand commande = con.MySqlCommande;

                        commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                        commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = IdFournisseur;

                        commande.CommandText = "delete from horaire_detail_fournisseur_s where idhoraire_detail = @idhoraire_detail and idfournisseur = @idfourn;";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }
                #endregion
            }
            #endregion
            #region HoraireDetailOccurence
            /// <summary>
            /// Link row between a detail and an occurrence id in horaire_detail_occurence.
            /// </summary>
            public class HoraireDetailOccurence
            {
                public int IdHoraireDetail { get; set; }

                public int IdOccurence { get; set; }

                public HoraireDetailOccurence(int idhorairedetail, int idoccurence)
                {
                    IdHoraireDetail = idhorairedetail;
                    IdOccurence = idoccurence;
                }

                #region Methodes

                public void Insert(string database = null, string address = null)
                {
                    using (Connexion con = new Connexion(database, address))
                    {
                        MySqlCommand commande = con.MySqlCommande;

                        commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                        commande.Parameters.Add("@idocc", MySqlDbType.Int32).Value = IdOccurence;

                        // Positional two-column insert: detail id first, then occurrence id.
                        commande.CommandText = "insert into horaire_detail_occurence values(@idhoraire_detail,@idocc);";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Command form of the occurrence insert, with the same rules as the other
                /// overloads that take a command.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    
                    commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;
                    commande.Parameters.Add("@idocc", MySqlDbType.Int32).Value = IdOccurence;

                    commande.CommandText = "insert into horaire_detail_occurence values(@idhoraire_detail,@idocc);";

                    commande.ExecuteNonQuery();

                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Matches on IdHoraireDetail alone, so it removes every occurrence row of the
                /// detail, whatever IdOccurence holds.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion con = new Connexion(database, address))
                    {
                        MySqlCommand commande = con.MySqlCommande;

                        commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = IdHoraireDetail;


                        commande.CommandText = "delete from horaire_detail_occurence where idhoraire_detail = @idhoraire_detail";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region HoraireRappel
        /// <summary>
        /// Reminder row in horaire_rappel for one horaire and one user, holding the date to remind.
        /// The horaire-and-user pair is what every update and targeted delete matches on.
        /// </summary>
        public class HoraireRappel
        {
            public int IdHoraire { get; set; }

            public int IdUsager { get; set; }

            public DateTime DateRappel { get; set; }

            public HoraireRappel(int idhoraire, int idusager, DateTime date)
            {
                IdHoraire = idhoraire;
                IdUsager = idusager;
                DateRappel = date;
            }

            #region utilisé pour l'affichage

            /// <summary>
            /// Display-only values; none of them is written by the methods below.
            /// </summary>
            public string Commentaire { get; set; }

            public int? Reference { get; set; }

            public string NomClient { get; set; }

            public int? IdTransaction { get; set; }

            /// <summary>
            /// Retard is an int filled elsewhere and never persisted here.
            /// </summary>
            public int Retard { get; set; }
            #endregion
            #region Methodes

            public void Insert(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = DateRappel;


                    // Three positional values: idhoraire, idusager, date_rappel. No existing row
                    // is checked, so a second insert for the same pair adds another row unless the
                    // table's keys reject it.
                    commande.CommandText = "insert into horaire_rappel values(@idhoraire,@idusager,@date_rappel);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            public void Insert(MySqlCommand commande)
            {
                

                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = DateRappel;


                commande.CommandText = "insert into horaire_rappel values(@idhoraire,@idusager,@date_rappel);";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Changes only date_rappel, on every row matching the horaire-and-user pair. If no row
            /// matches, nothing happens and no error is raised.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = DateRappel;


                    commande.CommandText = "update horaire_rappel set date_rappel = @date_rappel where idhoraire = @idhoraire and idusager = @idusager;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                }
            }

            /// <summary>
            /// Command form of the reminder update, with the connection opened by the caller and
            /// the parameters cleared after a successful run.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                

                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = DateRappel;


                commande.CommandText = "update horaire_rappel set date_rappel = @date_rappel where idhoraire = @idhoraire and idusager = @idusager;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Matches on IdHoraire alone, so the reminders of every user for this horaire are
            /// removed. IdUsager and DateRappel play no part.
            /// </summary>
            public void DeleteParIdhoraire(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;

                    commande.CommandText = "delete from horaire_rappel where idhoraire = @idhoraire;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                }
            }

            /// <summary>
            /// Command form of DeleteParIdhoraire, for use on an already open connection among
            /// other writes.
            /// </summary>
            public void DeleteParIdhoraire(MySqlCommand commande)
            {

                

                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;

                commande.CommandText = "delete from horaire_rappel where idhoraire = @idhoraire;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes every reminder row for this horaire-and-user pair, whatever date it holds.
            /// </summary>
            public void DeleteAvecUsager(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = DateRappel;
                    
                    commande.CommandText = "delete from horaire_rappel where idhoraire = @idhoraire and idusager = @idusager;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                }
            }

            /// <summary>
            /// Command form of DeleteAvecUsager; the statement again matches only the horaire and
            /// user.
            /// </summary>
            public void DeleteAvecUsager(MySqlCommand commande)
            {
                

                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = DateRappel;

                commande.CommandText = "delete from horaire_rappel where idhoraire = @idhoraire and idusager = @idusager;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Static form of DeleteAvecUsager that needs only the two ids, with no HoraireRappel
            /// instance.
            /// </summary>
            public static void DeleteReminderHoraire(int idHoraire, int idUsager, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = idHoraire;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    commande.CommandText = "DELETE FROM horaire_rappel WHERE idhoraire = @idhoraire AND idusager = @idusager;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Moves the reminder of one user for one horaire to nouvelleDate, on every matching
            /// row. The new date is not compared with the old one or with the current time, so an
            /// earlier date is accepted too.
            /// </summary>
            public static void PostPoneHoraireRappel(int idHoraire, DateTime nouvelleDate, int idUsager, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    // Parameter names here use a different letter case than elsewhere in the file
                    // (@idHoraire, @idUsager); the SQL text uses the same spelling.
                    commande.Parameters.Add("@idHoraire", MySqlDbType.Int32).Value = idHoraire;
                    commande.Parameters.Add("@nouvelleDate", MySqlDbType.DateTime).Value = nouvelleDate;
                    commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;

                    commande.CommandText = "UPDATE horaire_rappel SET date_rappel = @nouvelleDate WHERE idhoraire = @idHoraire AND idusager = @idUsager;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
            #endregion

        }
        #endregion
        #region HoraireAssignation
        /// <summary>
        /// Link row between a horaire and an assignation id in horaire_assignation.
        /// </summary>
        public class HoraireAssignation
        {
            public int IdHoraire { get; set; }

            public int IdAssignation { get; set; }

            public HoraireAssignation(int idhoraire, int idassignation)
            {
                IdHoraire = idhoraire;
                IdAssignation = idassignation;
            }

            #region Methodes

            public void Insert(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                    commande.Parameters.Add("@idass", MySqlDbType.Int32).Value = IdAssignation;

                    // Positional two-column insert in table order: horaire id, then assignation
                    // id.
                    commande.CommandText = "insert into horaire_assignation values(@idhoraire,@idass);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command form of the assignation insert. The caller opens the connection, and the
            /// parameters are cleared so it can be repeated for each assignation.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                

                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;
                commande.Parameters.Add("@idass", MySqlDbType.Int32).Value = IdAssignation;

                commande.CommandText = "insert into horaire_assignation values(@idhoraire,@idass);";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Matches on IdHoraire alone, so every assignation of the horaire is removed, whatever
            /// IdAssignation holds.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = IdHoraire;

                    commande.CommandText = "delete from horaire_assignation where idhoraire = @idhoraire;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
            #endregion
        }
        #endregion
        #region HoraireCategorie
        /// <summary>
        /// Row of horaire_categorie: a bilingual label, a color and an active flag. The id is what
        /// Horaire.IdCategorieHoraire refers to.
        /// </summary>
        public class HoraireCategorie
        {
            public int IdHoraireCategorie { get; set; }

            public string DescriptionFr { get; set; }

            public string DescriptionAn { get; set; }

            /// <summary>
            /// Not set by the constructor and not part of the insert or update statements, so it
            /// only carries a value assigned by other code.
            /// </summary>
            public string DescriptionMobile { get; set; }

            public string Couleur { get; set; }

            public bool Actif { get; set; }

            /// <summary>
            /// Takes the id, both descriptions, the color and the active flag. DescriptionMobile
            /// stays null.
            /// </summary>
            public HoraireCategorie(int idhorairecategorie, string desfr, string desan, string couleur, bool actif)
            {
                IdHoraireCategorie = idhorairecategorie;
                DescriptionFr = desfr;
                DescriptionAn = desan;
                Couleur = couleur;
                Actif = actif;
            }

            #region Methodes

            public void Insert(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@desfr", MySqlDbType.String).Value = DescriptionFr;
                    commande.Parameters.Add("@desan", MySqlDbType.String).Value = DescriptionAn;
                    commande.Parameters.Add("@couleur", MySqlDbType.String).Value = Couleur;
                    // Actif is assigned as a bool with an Int16 parameter type, unlike AllDay in
                    // HoraireDetail, which goes through Convert.ToInt16.
                    commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Actif;

                    // Five positional values: null, then the French and English descriptions, the
                    // color and the active flag, in table column order.
                    commande.CommandText = "insert into horaire_categorie values(null, @desfr, @desan,@couleur,@actif);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    // The generated key is stored back in IdHoraireCategorie. Convert.ToInt32
                    // throws if it exceeds int.MaxValue.
                    IdHoraireCategorie = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Rewrites both descriptions, the color and the active flag of the category matched by
            /// IdHoraireCategorie.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdHoraireCategorie;
                    commande.Parameters.Add("@desfr", MySqlDbType.String).Value = DescriptionFr;
                    commande.Parameters.Add("@desan", MySqlDbType.String).Value = DescriptionAn;
                    commande.Parameters.Add("@couleur", MySqlDbType.String).Value = Couleur;
                    commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Actif;

                    commande.CommandText = "update horaire_categorie set description_fr = @desfr, description_an = @desan, couleur = @couleur, actif = @actif where idhoraire_categorie = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes the category without checking for references. EstUtilise answers whether any
            /// horaire row still points to it.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdHoraireCategorie;

                    commande.CommandText = "delete from horaire_categorie where idhoraire_categorie = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when at least one horaire row has idcategorie_horaire equal to
            /// IdHoraireCategorie, and false otherwise, including when the table is empty.
            /// </summary>
            public bool EstUtilise(string database = null, string address = null)
            {
                bool reponse = false;

                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand commande = con.MySqlCommande;

                    commande.Parameters.Add("@idcategoriehoraire", MySqlDbType.Int32).Value = IdHoraireCategorie;

                    // Selects only idhoraire, since only the existence of a row matters.
                    commande.CommandText = "select idhoraire from horaire where idcategorie_horaire = @idcategoriehoraire";

                    commande.Connection.Open();
                    MySqlDataReader horaireReader = commande.ExecuteReader();

                    // A single successful Read is enough; the remaining rows are never read.
                    if (horaireReader.Read())
                    {
                        reponse = true;
                    }
                    // The connection is closed while the reader is still the last object used on
                    // it. If ExecuteReader or Read throws, Close and Clear are skipped and only
                    // the end of the using block still runs.
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
                

                return reponse;
            }
            #endregion
        }
        #endregion
    }
}
