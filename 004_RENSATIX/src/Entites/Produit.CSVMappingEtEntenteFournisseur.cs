/*
 * Holds three nested types of Produit. A CsvHelper class map binds fifty positional spreadsheet
 * columns to SolvariaExtranet properties. EntenteFournisseur carries one row of
 * produit_entente_fournisseur, keyed by product id and supplier id, and can insert, update and
 * delete that row. Fabrication is a plain set of properties with no behaviour here. Each insert
 * and update method first turns a 0001-01-01 date or a zero amount into null, then binds the same
 * seven parameters and runs one statement; one overload of each opens its own Connexion, the other
 * runs on a command the caller supplies.
 */
using System;
using MySqlConnector;
using CsvHelper.Configuration;

namespace RENSATIX.Entites
{
    public partial class Produit
    {        

        public partial class SolvariaExtranet
        {
            /// <summary>
            /// Maps the distributor's catalogue spreadsheet to SolvariaExtranet by position. Index
            /// decides which column is read, and Name is the expected header text. If the supplier
            /// inserts or moves a column, every later index shifts.
            /// </summary>
            public class CSVMapping : ClassMap<SolvariaExtranet>
            {
                /// <summary>
                /// Each Map call pairs a property with a zero-based column position and a header
                /// label, so the positions run 0 through 49 with no gaps.
                /// </summary>
                public CSVMapping()
                {
                    // The header labels are French text with accents and apostrophes, so any edit
                    // to a label changes the exact text the map expects.
                    Map(m => m.CodeProduit).Index(0).Name("Code de produit");
                    Map(m => m.DescriptionProduit).Index(1).Name("Description produit");
                    Map(m => m.UM).Index(2).Name("Code unité de mesure");
                    Map(m => m.Categorie).Index(3).Name("Catégorie de produit");
                    Map(m => m.Fournisseur).Index(4).Name("Fournisseur");
                    Map(m => m.Couleur).Index(5).Name("Couleur");
                    Map(m => m.Collection).Index(6).Name("Collection");
                    Map(m => m.Longueur).Index(7).Name("Longueur");
                    Map(m => m.Largeur).Index(8).Name("Largeur");
                    Map(m => m.Emballage).Index(9).Name("Emballage");
                    Map(m => m.NbreUnite).Index(10).Name("Nombre d'unité par emballage");
                    // The property name and the header differ here: TotalEmballage is read from
                    // the square-feet-per-package column, not from a column named after the
                    // property.
                    Map(m => m.TotalEmballage).Index(11).Name("Total pied carré par emballage");
                    Map(m => m.NbreBoitePalette).Index(12).Name("Nombre de boîte par palette");
                    Map(m => m.ControleDeLaQteVendue).Index(13).Name("Contrôle de la quantité vendue");
                    Map(m => m.CoutUnitaire).Index(14).Name("Coût unitaire");
                    Map(m => m.PrixUnitaire).Index(15).Name("Prix unitaire");
                    Map(m => m.CoutPromotion).Index(16).Name("Coût promotion");
                    Map(m => m.PrixPromotion).Index(17).Name("Prix promotion");
                    Map(m => m.DebutPromotion).Index(18).Name("Début promotion");
                    Map(m => m.FinPromotion).Index(19).Name("Fin promotion");
                    Map(m => m.FinPromotionCoutant).Index(20).Name("Fin promotion coûtant");
                    Map(m => m.Retire).Index(21).Name("Retiré");
                    Map(m => m.Discontinue).Index(22).Name("Discontinué");
                    Map(m => m.DateEffectiveRetireDiscontinue).Index(23).Name("Date effective retiré ou discontinué");
                    Map(m => m.Epaisseur).Index(24).Name("Épaisseur");
                    Map(m => m.Poid).Index(25).Name("Poid");
                    Map(m => m.UMPoid).Index(26).Name("Unité mesure poid");
                    Map(m => m.CoutantAVenir).Index(27).Name("Coûtant à venir");
                    // PrixAVenir is fed from the column labelled "Détail à venir", not from a
                    // column whose label contains "Prix".
                    Map(m => m.PrixAVenir).Index(28).Name("Détail à venir");
                    Map(m => m.DateCoutantPrixAVenir).Index(29).Name("Date de début du nouveau coût ou prix");
                    Map(m => m.Marge).Index(30).Name("Marge");
                    Map(m => m.Garantie).Index(31).Name("Garantie");
                    Map(m => m.Provenance).Index(32).Name("Provenance");
                    Map(m => m.Fini).Index(33).Name("Fini");
                    Map(m => m.Grade).Index(34).Name("Grade");
                    Map(m => m.Plateforme).Index(35).Name("Plateforme");
                    Map(m => m.Essence).Index(36).Name("Essence");
                    Map(m => m.MethodeInstallation).Index(37).Name("Méthode d'installation");
                    Map(m => m.CoteResistance).Index(38).Name("Cote de résistance");
                    Map(m => m.CoucheUsure).Index(39).Name("Couche d'usure");
                    Map(m => m.Construction).Index(40).Name("Construction");
                    Map(m => m.TypeFibre).Index(41).Name("Type de fibre");
                    Map(m => m.Membrane).Index(42).Name("Membrane");
                    Map(m => m.ResistantAEau).Index(43).Name("Résistant à l'eau");
                    Map(m => m.NouveauProduit).Index(44).Name("Nouveau produit");
                    Map(m => m.DateIntroductionNouveauProduit).Index(45).Name("Date introduction nouveau produit");
                    Map(m => m.ConceptF).Index(46).Name("Concept F");
                    Map(m => m.NomAbregerDuProduit).Index(47).Name("Nom abrégé du produit");
                    Map(m => m.Exclusivite).Index(48).Name("Exclusivité");
                    // Index 49 is the last mapped position, so a row is expected to reach at least
                    // fifty columns for every property to be filled.
                    Map(m => m.HorsProgramme).Index(49).Name("Hors programme");
                }
            }
        }
        /// <summary>
        /// Represents one supplier agreement row. IdProduit and IdFournisseur are get-only and set
        /// once by the constructor, so an instance's key never changes, and every update and delete
        /// targets the row matching both ids.
        /// </summary>
        public class EntenteFournisseur
        {
            public int IdProduit{ get; }
            public int IdFournisseur { get; }
            public DateTime? DateEffective { get; set; }
            public DateTime? DateFin { get; set; }
            /// <summary>
            /// The three amounts are nullable; the insert and update methods write a value of
            /// exactly zero as NULL, so zero and "no value" end up the same in the table.
            /// </summary>
            public decimal? EscompteSurPDSF { get; set; }
            public decimal? EscompteAdditionnel { get; set; }
            public decimal? PrixFournisseurNet { get; set; }
            /// <summary>
            /// The insert and update-with-timestamp methods fill the matching column with the
            /// server's curDate() and do not take it from this property.
            /// </summary>
            public DateTime? DerniereModification { get; set; }

            public EntenteFournisseur(int idProduit, int idFourn)
            {
                IdProduit = idProduit;
                IdFournisseur = idFourn;
            }
            /// <summary>
            /// Opens its own connection, inserts, then closes it. The null-for-zero step rewrites
            /// this object's own properties, so after the call an EscompteSurPDSF of 0m reads back
            /// as null on the instance too.
            /// </summary>
            public void Insert(string database = null, string address = null, bool pooling = false)
            {
                // new DateTime(1, 1, 1) is the default DateTime value; comparing only .Date means
                // any time of day on 0001-01-01 also counts as "no date" and is stored as NULL.
                if (DateEffective is not null && DateEffective.Value.Date == new DateTime(1, 1, 1).Date)
                    DateEffective = null;
                if (DateFin is not null && DateFin.Value.Date == new DateTime(1, 1, 1).Date)
                    DateFin = null;
                // Decimal equality ignores scale, so 0m, 0.00m and -0m all match and become null.
                if (EscompteSurPDSF is not null && EscompteSurPDSF.Value == 0)
                    EscompteSurPDSF = null;
                if (EscompteAdditionnel is not null && EscompteAdditionnel.Value == 0)
                    EscompteAdditionnel = null;
                if (PrixFournisseurNet is not null && PrixFournisseurNet.Value == 0)
                    PrixFournisseurNet = null;

                using Connexion c = new(database, address, pooling);
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@dateEff", MySqlDbType.DateTime).Value = DateEffective;
                commande.Parameters.Add("@dateFin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = EscompteSurPDSF;
                commande.Parameters.Add("@escAdd", MySqlDbType.Decimal).Value = EscompteAdditionnel;
                commande.Parameters.Add("@prixNet", MySqlDbType.Decimal).Value = PrixFournisseurNet;
                // The insert lists no column names, so values go in table column order: the two
                // ids, two dates, three amounts, then curDate() as the eighth column. Adding or
                // reordering table columns breaks this statement. curDate() stores the date
                // without a time.
                commande.CommandText = @"insert into produit_entente_fournisseur values(@idProd, @idFourn, @dateEff, @dateFin, @esc, @escAdd, @prixNet, curDate());";
                // The command's connection must be opened here before ExecuteNonQuery; the !
                // operator assumes Connexion always supplies one.
                commande.Connection!.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                // Clearing the parameters lets the same command be reused without a second set of
                // @idProd and other names; if ExecuteNonQuery throws, this line is not reached and
                // the parameters stay on the command.
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Same insert, but it neither opens nor closes a connection, so the caller must pass a
            /// command whose connection is already open. This lets several inserts share one
            /// connection, and any transaction already set on that command.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (DateEffective is not null && DateEffective.Value.Date == new DateTime(1, 1, 1).Date)
                    DateEffective = null;
                if (DateFin is not null && DateFin.Value.Date == new DateTime(1, 1, 1).Date)
                    DateFin = null;
                if (EscompteSurPDSF is not null && EscompteSurPDSF.Value == 0)
                    EscompteSurPDSF = null;
                if (EscompteAdditionnel is not null && EscompteAdditionnel.Value == 0)
                    EscompteAdditionnel = null;
                if (PrixFournisseurNet is not null && PrixFournisseurNet.Value == 0)
                    PrixFournisseurNet = null;

                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@dateEff", MySqlDbType.DateTime).Value = DateEffective;
                commande.Parameters.Add("@dateFin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = EscompteSurPDSF;
                commande.Parameters.Add("@escAdd", MySqlDbType.Decimal).Value = EscompteAdditionnel;
                commande.Parameters.Add("@prixNet", MySqlDbType.Decimal).Value = PrixFournisseurNet;
                commande.CommandText = @"insert into produit_entente_fournisseur values(@idProd, @idFourn, @dateEff, @dateFin, @esc, @escAdd, @prixNet, curDate());";
                // The affected-row count is discarded; a duplicate key or constraint error
                // surfaces as a MySqlException from this call.
                commande.ExecuteNonQuery();
                // Clearing here is what lets a caller loop over many agreements with one command,
                // since each call adds the same seven names again.
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Rewrites the five value columns of the row matching both ids and leaves
            /// derniere_modification unchanged. If no row matches, the statement affects zero rows
            /// and the method returns without any signal.
            /// </summary>
            public void Update(string database = null, string address = null, bool pooling = false)
            {
                if (DateEffective is not null && DateEffective.Value.Date == new DateTime(1, 1, 1).Date)
                    DateEffective = null;
                if (DateFin is not null && DateFin.Value.Date == new DateTime(1, 1, 1).Date)
                    DateFin = null;
                if (EscompteSurPDSF is not null && EscompteSurPDSF.Value == 0)
                    EscompteSurPDSF = null;
                if (EscompteAdditionnel is not null && EscompteAdditionnel.Value == 0)
                    EscompteAdditionnel = null;
                if (PrixFournisseurNet is not null && PrixFournisseurNet.Value == 0)
                    PrixFournisseurNet = null;

                using Connexion c = new(database, address, pooling);
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@dateEff", MySqlDbType.DateTime).Value = DateEffective;
                commande.Parameters.Add("@dateFin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = EscompteSurPDSF;
                commande.Parameters.Add("@escAdd", MySqlDbType.Decimal).Value = EscompteAdditionnel;
                commande.Parameters.Add("@prixNet", MySqlDbType.Decimal).Value = PrixFournisseurNet;
                // Both ids are in the WHERE clause, so one product's agreement with one supplier
                // is changed without touching that product's agreements with other suppliers.
                commande.CommandText = "update produit_entente_fournisseur set date_effective = @dateEff, date_fin = @dateFin, escompte_sur_pdsf = @esc, escompte_additionnel = @escAdd, prix_fournisseur_net = @prixNet where idproduit = @idProd and idfournisseur = @idFourn;";
                commande.Connection!.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Same as Update, with its own connection, but also stamps derniere_modification with
            /// the server's current date, so callers choose whether an edit counts as a
            /// modification.
            /// </summary>
            public void UpdateEtUpdateDerniereModif(string database = null, string address = null, bool pooling = false)
            {
                if (DateEffective is not null && DateEffective.Value.Date == new DateTime(1, 1, 1).Date)
                    DateEffective = null;
                if (DateFin is not null && DateFin.Value.Date == new DateTime(1, 1, 1).Date)
                    DateFin = null;
                if (EscompteSurPDSF is not null && EscompteSurPDSF.Value == 0)
                    EscompteSurPDSF = null;
                if (EscompteAdditionnel is not null && EscompteAdditionnel.Value == 0)
                    EscompteAdditionnel = null;
                if (PrixFournisseurNet is not null && PrixFournisseurNet.Value == 0)
                    PrixFournisseurNet = null;

                using Connexion c = new(database, address, pooling);
                MySqlCommand commande = c.MySqlCommande;
        
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@dateEff", MySqlDbType.DateTime).Value = DateEffective;
                commande.Parameters.Add("@dateFin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = EscompteSurPDSF;
                commande.Parameters.Add("@escAdd", MySqlDbType.Decimal).Value = EscompteAdditionnel;
                commande.Parameters.Add("@prixNet", MySqlDbType.Decimal).Value = PrixFournisseurNet;
                // curdate() is evaluated by the database server, so the stamp follows the server's
                // date, not the client machine's.
                commande.CommandText = "update produit_entente_fournisseur set date_effective = @dateEff, date_fin = @dateFin, escompte_sur_pdsf = @esc, escompte_additionnel = @escAdd, prix_fournisseur_net = @prixNet, derniere_modification = curdate() where idproduit = @idProd and idfournisseur = @idFourn;";
                commande.Connection!.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Timestamping update on a caller-supplied command; as with the matching Insert
            /// overload, the connection must already be open and is left open afterwards.
            /// </summary>
            public void UpdateEtUpdateDerniereModif(MySqlCommand commande)
            {
                if (DateEffective is not null && DateEffective.Value.Date == new DateTime(1, 1, 1).Date)
                    DateEffective = null;
                if (DateFin is not null && DateFin.Value.Date == new DateTime(1, 1, 1).Date)
                    DateFin = null;
                if (EscompteSurPDSF is not null && EscompteSurPDSF.Value == 0)
                    EscompteSurPDSF = null;
                if (EscompteAdditionnel is not null && EscompteAdditionnel.Value == 0)
                    EscompteAdditionnel = null;
                if (PrixFournisseurNet is not null && PrixFournisseurNet.Value == 0)
                    PrixFournisseurNet = null;

                
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@dateEff", MySqlDbType.DateTime).Value = DateEffective;
                commande.Parameters.Add("@dateFin", MySqlDbType.DateTime).Value = DateFin;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = EscompteSurPDSF;
                commande.Parameters.Add("@escAdd", MySqlDbType.Decimal).Value = EscompteAdditionnel;
                commande.Parameters.Add("@prixNet", MySqlDbType.Decimal).Value = PrixFournisseurNet;
                commande.CommandText = "update produit_entente_fournisseur set date_effective = @dateEff, date_fin = @dateFin, escompte_sur_pdsf = @esc, escompte_additionnel = @escAdd, prix_fournisseur_net = @prixNet, derniere_modification = curdate() where idproduit = @idProd and idfournisseur = @idFourn;";
                // No Open or Close around this call; closing stays with whoever opened the
                // connection.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Deletes by the two ids only, so no null-for-zero step is needed. A missing row
            /// deletes nothing and raises no error.
            /// </summary>
            public void Delete(string database = null, string address = null, bool pooling = false)
            {
                using Connexion c = new(database, address, pooling);
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.CommandText = "delete from produit_entente_fournisseur where idproduit = @idProd and idfournisseur = @idFourn;";
                commande.Connection!.Open();
                // The delete's WHERE clause names both ids, so it never removes that product's
                // agreements with other suppliers.
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

            }

        }

        public partial class Fabrication
        {
            /// <summary>
            /// The non-nullable ids here default to 0 when not assigned, while the nullable ones
            /// (IdLigneTransaction, IdUsagerApprouve, IdClient) default to null, so 0 and "absent"
            /// stay distinct only for the nullable ones.
            /// </summary>
            public int IdFabricationProduit { get; set; }
            public int? IdLigneTransaction { get; set; }
            public int IdStockInitial { get; set; }
            public int IdStockFinal { get; set; }
            /// <summary>
            /// DateEnvoi is not nullable, so an unset value is 0001-01-01, the same value
            /// EntenteFournisseur treats as "no date".
            /// </summary>
            public DateTime DateEnvoi { get; set; }
            public DateTime? DateDebut { get; set; }
            public DateTime? DateFin { get; set; }
            public int IdUsagerCreation { get; set; }
            public int? IdUsagerApprouve { get; set; }
            public int IdPosteFabricationActuel { get; set; }
            /// <summary>
            /// QteAProduire and QteProduiteEnCours are decimals rather than integers, so fractional
            /// quantities can be held.
            /// </summary>
            public decimal QteAProduire { get; set; }
            public bool EnAttenteApprobation { get; set; }
            public decimal QteProduiteEnCours { get; set; }
            public decimal? Largeur { get; set; }
            public decimal? Epaisseur { get; set; }
            public decimal? Couvrance { get; set; }
            public string? CommentaireFabrication { get; set; }
            public DateTime? DateRequise { get; set; }
            /// <summary>
            /// PourcentageHumidite is nullable, so an unset value stays null rather than reading as
            /// 0.
            /// </summary>
            public decimal? PourcentageHumidite { get; set; }
            public int IdSuccursale { get; set; }
            public int? IdClient { get; set; }
            public int IdLocalisationFabrication { get; set; }
        }
    }
}
