/*
 * Models a unit of sale stored in the unite_vente table, with French and English codes and
 * descriptions, a conversion factor, a mass flag and a unit type. It reads and writes those rows
 * through one static connection that every Mesure shares. The static lookups set the shared
 * command text, open the connection, read and close it. Insert and Update bind named parameters on
 * that same command and execute it, and AttribuerIdApresCreation then reads the highest id back
 * into the new object. A nested class links an outside unit string and its normalized form to a
 * unit id, using a command supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace RENSATIX.Entites
{
    public class Mesure
    {
        #region Enumérations
        /// <summary>
        /// Members take implicit values 0 (na) through 11 (heure) in declaration order. Insert and
        /// Update send the member as a 16-bit integer, so reordering or inserting members changes
        /// what values already saved stand for.
        /// </summary>
        public enum TypeUniteMesure
        {
            na
            , chaque
            , boite
            , piedcarre
            , piedlineraire
            , vergecarre
            , metre
            , pied
            , piedcarrecouvrance
            , piedlineairecouvrance
            , pmp
            , heure
        }
        #endregion Enumérations

        #region Proprietes
        /// <summary>
        /// Stays 0 until the full constructor or AttribuerIdApresCreation sets it; there is no
        /// public setter.
        /// </summary>
        private int id;
        public int Id => id;
        private string code;
        public string Code
        {
            get => code;
            set => this.code = value;
        }
        private string codeAn;

        public string CodeAn
        {
            get => codeAn;
            set => this.codeAn = value;
        }

        private string description;
        public string Description
        {
            get => description;
            set => this.description = value;
        }
        private string descriptionAn;

        public string DescriptionAn
        {
            get => descriptionAn;
            set => this.descriptionAn = value;
        }
        /// <summary>
        /// Saved to the FacteurConversion column by Update, and by column position in Insert.
        /// </summary>
        private double conversion;
        public double Conversion
        {
            get => conversion;
            set => this.conversion = value;
        }

        /// <summary>
        /// Saved to the unite_masse column, bound as a 16-bit integer parameter.
        /// </summary>
        private bool unite_masse;
        public bool UniteDeMasse
        {
            get => unite_masse;
            set => this.unite_masse = value;
        }
        /// <summary>
        /// Static, so every instance and every static method writes CommandText and parameters on
        /// the same command; calls must not overlap or one would overwrite the other's query.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Chooses the English description when Langue.IsAnglais() is true, otherwise the French
        /// one; either may be null on an object built with the parameterless constructor.
        /// </summary>
        public string DescriptionCMB
        {
            get
            {
                if (Langue.IsAnglais())
                    return descriptionAn;
                else
                    return description;
            }
        }
        /// <summary>
        /// A public field rather than a property; constructors set it, and it is sent as the
        /// type_mesure value.
        /// </summary>
        public TypeUniteMesure TypeMesure;
        #endregion Proprietes

        #region Constructeurs
        public Mesure()
        {

        }

        /// <summary>
        /// The English description comes before the French one here, the same order as the columns
        /// filled by Insert.
        /// </summary>
        public Mesure(int id, string code, string codeAn, string descriptionAn, string description, double Conversion, bool unitedemasse, TypeUniteMesure type)
        {
            this.id = id;
            this.code = code;
            this.codeAn = codeAn;
            this.description = description;
            this.descriptionAn = descriptionAn;
            conversion = Conversion;
            unite_masse = unitedemasse;
            this.TypeMesure = type;
        }
        /// <summary>
        /// Leaves id at 0 for a unit not yet saved; call Insert and then AttribuerIdApresCreation
        /// to give it its id.
        /// </summary>
        public Mesure(string code, string codeAn, string descriptionAn, string description, double Conversion, bool unitedemasse, TypeUniteMesure type)
        {
            this.code = code;
            this.codeAn = codeAn;
            this.description = description;
            this.descriptionAn = descriptionAn;
            conversion = Conversion;
            unite_masse = unitedemasse;
            this.TypeMesure = type;
        }
        #endregion Constructeurs

        #region Methodes
        /// <summary>
        /// Each row becomes a two-element array, French description first, then English; an empty
        /// table gives an empty list.
        /// </summary>
        public static List<string[]> GetNomMesureFrAn()
        {
            connexion.Commande.CommandText = "select descriptionfr, descriptionan from unite_vente;";
            connexion.Ouvrir();

            var reader = connexion.ExecuteReader();
            List<string[]> listeDesc = new List<string[]>();
            while (reader.Read())
            {
                listeDesc.Add(new string[] { reader.GetString(0), reader.GetString(1) });
            }
            connexion.Fermer();
            return listeDesc;
        }

        /// <summary>
        /// Returns the codefr of the matching row, or an empty string when no row has that id.
        /// </summary>
        public static string GetCodeParId(int idMesure)
        {
            connexion.Commande.CommandText = "select codefr from unite_vente where id = " + idMesure.ToString() + ";";
            connexion.Ouvrir();

            var reader = connexion.ExecuteReader();
            string desc = string.Empty;
            if (reader.Read())
                desc = reader.GetString(0);
            connexion.Fermer();
            return desc;
        }

        /// <summary>
        /// The flag picks the descriptionfr or descriptionan column; both branches close the
        /// connection before returning, and no matching row gives an empty string.
        /// </summary>
        public static string GetDescParId(int idMesure, bool isDescFrancaise)
        {
            if (isDescFrancaise)
                connexion.Commande.CommandText = "select descriptionfr from unite_vente where id = " + idMesure.ToString() + ";";
            else
                connexion.Commande.CommandText = "select descriptionan from unite_vente where id = " + idMesure.ToString() + ";";

            connexion.Ouvrir();

            var reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                string desc = reader.GetString(0);
                connexion.Fermer();
                return desc;
            }
            else
            {
                connexion.Fermer();
                return string.Empty;
            }
        }

        /// <summary>
        /// Permet de transformer l'enum en String équivalent en français ou anglais, dépendamment de la valeur de isAnglais.
        /// </summary>
        /// <param name="type">TypeUniteMesure à transformer en String</param>
        /// <param name="isAnglais">True si on veut la valeur en anglais, false si on veut en français.</param>
        public static string TypeMesureToString(TypeUniteMesure type, bool isAnglais)
        {
            // na and any unlisted value give "N/A" in both languages; for example, pmp with
            // isAnglais false gives "PIEDS MESURE PLANCHE".
            switch (type)
            {
                case TypeUniteMesure.na:
                    return "N/A";
                case TypeUniteMesure.chaque:
                    return isAnglais ? "EACH" : "CHAQUE";
                case TypeUniteMesure.boite:
                    return isAnglais ? "BOX" : "BOÎTE";
                case TypeUniteMesure.piedcarre:
                    return isAnglais ? "SQUARE FEET" : "PIEDS CARRÉS";
                case TypeUniteMesure.piedlineraire:
                    return isAnglais ? "LINEAR FEET" : "PIEDS LINÉAIRES";
                case TypeUniteMesure.vergecarre:
                    return isAnglais ? "SQUARE YARD" : "VERGES CARRÉES";
                case TypeUniteMesure.metre:
                    return isAnglais ? "METER" : "MÈTRE";
                case TypeUniteMesure.pied:
                    return isAnglais ? "FEET" : "PIEDS";
                case TypeUniteMesure.piedcarrecouvrance:
                    return isAnglais ? "SQUARE FEET COVERAGE" : "PIEDS CARRÉ COUVRANCE";
                case TypeUniteMesure.piedlineairecouvrance:
                    return isAnglais ? "LINEAR FEET COVERAGE" : "PIEDS LINÉAIRE COUVRANCE";
                case TypeUniteMesure.pmp:
                    return isAnglais ? "BOARD FOOT" : "PIEDS MESURE PLANCHE";
                case TypeUniteMesure.heure:
                    return isAnglais ? "HOUR": "HEURE";
                default:
                    return "N/A";
            }
        }

        public void Insert()
        {
            // VALUES has no column list, so values fill the table columns by position: null for
            // id, then French code, English code, English description, French description,
            // conversion, mass flag and type. The parameters below bind by name, so the order in
            // which they are added does not matter.
            connexion.Commande.CommandText = "INSERT INTO unite_vente VALUES (null,@Code,@CodeAn,@DescriptionAn,@Description,@Conversion,@unitemasse,@typemesure);";

            // Codes are uppercased before saving, so "pi" is stored as "PI"; code and codeAn must
            // be non-null here, since ToUpper is called on them.
            connexion.Commande.Parameters.Add("@Code", MySqlConnector.MySqlDbType.String).Value = this.code.ToUpper();
            connexion.Commande.Parameters.Add("@Description", MySqlConnector.MySqlDbType.String).Value = this.description;
            connexion.Commande.Parameters.Add("@CodeAn", MySqlConnector.MySqlDbType.String).Value = this.codeAn.ToUpper();
            connexion.Commande.Parameters.Add("@DescriptionAn", MySqlConnector.MySqlDbType.String).Value = this.descriptionAn;
            connexion.Commande.Parameters.Add("@Conversion", MySqlConnector.MySqlDbType.Double).Value = this.conversion;
            connexion.Commande.Parameters.Add("@unitemasse", MySqlConnector.MySqlDbType.Int16).Value = this.unite_masse;
            connexion.Commande.Parameters.Add("@typemesure", MySqlConnector.MySqlDbType.Int16).Value = this.TypeMesure;
            connexion.ExecuteNonQuery();
        }

        public void Update()
        {
            // Rewrites every column of the row whose id equals this object's id, so id must
            // already come from the full constructor or from AttribuerIdApresCreation.
            connexion.Commande.CommandText = "UPDATE unite_vente SET codefr = @code, codean = @codean, DescriptionAn = @DescriptionAn, DescriptionFr=@Description, FacteurConversion = @Conversion, unite_masse = @unitemasse, type_mesure = @typemesure WHERE id = " + id + ";";
            connexion.Commande.Parameters.Add("@Code", MySqlConnector.MySqlDbType.String).Value = this.code.ToUpper();
            connexion.Commande.Parameters.Add("@Codean", MySqlConnector.MySqlDbType.String).Value = this.codeAn.ToUpper();
            connexion.Commande.Parameters.Add("@Description", MySqlConnector.MySqlDbType.String).Value = this.description;
            connexion.Commande.Parameters.Add("@DescriptionAn", MySqlConnector.MySqlDbType.String).Value = this.descriptionAn;
            connexion.Commande.Parameters.Add("@Conversion", MySqlConnector.MySqlDbType.Double).Value = this.Conversion;
            connexion.Commande.Parameters.Add("@unitemasse", MySqlConnector.MySqlDbType.Int16).Value = this.unite_masse;
            connexion.Commande.Parameters.Add("@typemesure", MySqlConnector.MySqlDbType.Int16).Value = this.TypeMesure;

            connexion.ExecuteNonQuery();
        }

        public void AttribuerIdApresCreation()
        {
            // Takes the highest id in the table as this object's id, so it gives the right value
            // only when called right after this object's Insert, before any other row is added.
            connexion.Commande.CommandText = "select max(id) from unite_vente;";
            connexion.Ouvrir();
            this.id = Convert.ToInt32(connexion.Commande.ExecuteScalar());
            connexion.Fermer();
        }
        #endregion Methodes

        /// <summary>
        /// Links a unit string (UniteTpl) and its normalized form to the id of a unit in
        /// unite_vente (IdUMRensatix), stored in referencement_unite_mesure.
        /// </summary>
        public class ReferencementUniteMesure
        {
            public int IdReferencement { get; set; }
            public string UniteTpl { get; set; }
            public string UniteTplNormalisee { get; set; }
            public int IdUMRensatix { get; set; }

            public ReferencementUniteMesure() { }
            public ReferencementUniteMesure(int idreferencement, string unitetpl, string unitetplnormalisee, int idumrensatix)
            {
                IdReferencement = idreferencement;
                UniteTpl = unitetpl;
                UniteTplNormalisee = unitetplnormalisee;
                IdUMRensatix = idumrensatix;
            }

            /// <summary>
            /// The caller supplies the command and keeps its connection open. Parameters are added,
            /// the insert runs, and the new key is read back, so the object holds its database id
            /// without a second query.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@uniteTpl", MySqlConnector.MySqlDbType.String).Value = UniteTpl;
                commande.Parameters.Add("@uniteTplNorm", MySqlConnector.MySqlDbType.String).Value = UniteTplNormalisee;
                commande.Parameters.Add("@idUm", MySqlConnector.MySqlDbType.Int32).Value = IdUMRensatix;

                commande.CommandText = "insert into referencement_unite_mesure values (null, @uniteTpl, @uniteTplNorm, @idUm);";
                commande.ExecuteNonQuery();

                // LastInsertedId is the key generated by the insert just run on this command.
                IdReferencement = System.Convert.ToInt32(commande.LastInsertedId);

                // Clearing lets the same command be reused for the next row, which adds the same
                // parameter names again.
                commande.Parameters.Clear();
            }

            public void Update(MySqlConnector.MySqlCommand commande)
            {
                // All four values are bound, but only the last three are written; @idRef only
                // selects the row.
                commande.Parameters.Add("@idRef", MySqlConnector.MySqlDbType.Int32).Value = IdReferencement;
                commande.Parameters.Add("@uniteTpl", MySqlConnector.MySqlDbType.String).Value = UniteTpl;
                commande.Parameters.Add("@uniteTplNorm", MySqlConnector.MySqlDbType.String).Value = UniteTplNormalisee;
                commande.Parameters.Add("@idUm", MySqlConnector.MySqlDbType.Int32).Value = IdUMRensatix;

                // Matches on idreferencement, so IdReferencement must already be set, either by
                // Insert or by the full constructor.
                commande.CommandText = "update referencement_unite_mesure set unite_tpl = @uniteTpl, unite_tpl_normalisee = @uniteTplNorm, id_um_rensatix = @idUm where idreferencement = @idRef;";
                commande.ExecuteNonQuery();

                // Cleared for the same reason as in Insert, so the caller can pass this command to
                // another Insert or Update.
                commande.Parameters.Clear();
            }
        }
    }
}
