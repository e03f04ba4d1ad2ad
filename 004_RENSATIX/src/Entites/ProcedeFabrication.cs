/*
 * Saves manufacturing procedures, workstations and the procedure links to workstations and
 * categories to MySQL tables, using a MySqlCommand that the caller supplies and owns. Each write
 * method adds named parameters, sets the SQL text, runs ExecuteNonQuery, and then clears the
 * parameters so the same command can be reused for the next call. Every Insert reads
 * LastInsertedId after running and stores it back on the object. The nested classes follow the
 * same pattern for the poste_fabrication table and for the procede_fabrication_poste and
 * procede_fabrication_categorie tables. If execution throws, Clear is not reached and the
 * parameters stay on the command.
 */
using System;
using System.Linq;
using MySqlConnector;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Holds one procedure row in memory. The same instance is passed to Insert, Update,
    /// UpdateCode, UpdateSousTraitance or Delete, which read its properties to build each
    /// statement.
    /// </summary>
    public class ProcedeFabrication
    {
        /// <summary>
        /// Primary key of the row. Insert overwrites it with the generated id. Every update and
        /// delete matches rows on it.
        /// </summary>
        public int IdProcede { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public decimal Cout { get; set; }
        public decimal Prix { get; set; }

        /// <summary>
        /// Foreign key to a unit of measure. It is sent as an Int32 parameter on both insert and
        /// full update.
        /// </summary>
        public int IdUniteMesure { get; set; }
        public string Type { get; set; }
        public bool OptionSupplementaire { get; set; }
        public bool Actif { get; set; }
        public bool FabriqueEnSousTraitance { get; set; }
        public bool ApprobationRequiseCompletionFabrication { get; set; }
        public string DescriptionAn { get; set; }
        public string UM;
        public bool Selectionne;

        /// <summary>
        /// Sets only the id and the code. The other properties keep their defaults: null strings,
        /// zero amounts and false flags.
        /// </summary>
        public ProcedeFabrication(int idprocedefabrication, string code)
        {
            this.IdProcede = idprocedefabrication;
            this.Code = code;
        }

        /// <summary>
        /// Fills every persisted column. The arguments map one to one onto the properties.
        /// </summary>
        public ProcedeFabrication(int idprocedefabrication, string code, string desc, decimal cout, decimal prix, int idunitemesure, string type, bool optionsupp, bool actif, bool fabrique_en_soustraitance, bool approuve_completion_fabrication, string descriptionAn)
        {
            this.IdProcede = idprocedefabrication;
            this.Code = code;
            this.Description = desc;
            this.Cout = cout;
            this.Prix = prix;
            this.IdUniteMesure = idunitemesure;
            this.Type = type;
            this.OptionSupplementaire = optionsupp;
            this.Actif = actif;
            this.FabriqueEnSousTraitance = fabrique_en_soustraitance;
            this.ApprobationRequiseCompletionFabrication = approuve_completion_fabrication;
            this.DescriptionAn = descriptionAn;
        }

        /// <summary>
        /// Adds a new procedure row and then loads the id that the database assigned into
        /// IdProcede.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            // Blank or whitespace-only Type and DescriptionAn are set to null on the instance
            // itself, not just on the parameter. After the call the object holds null instead of
            // the blank text.
            if (String.IsNullOrWhiteSpace(this.Type)) this.Type = null;
            if (String.IsNullOrWhiteSpace(this.DescriptionAn)) this.DescriptionAn = null;
            commande.Parameters.Add("@code", MySqlDbType.String).Value = this.Code;
            commande.Parameters.Add("@desc", MySqlDbType.String).Value = this.Description;
            commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = this.Cout;
            commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
            commande.Parameters.Add("@unitemesure", MySqlDbType.Int32).Value = this.IdUniteMesure;
            commande.Parameters.Add("@type", MySqlDbType.String).Value = this.Type;
            // Convert.ToInt16 turns each bool into 1 for true or 0 for false. These flag columns
            // are sent as small integers.
            commande.Parameters.Add("@optionsupplementaire", MySqlDbType.Int16).Value = Convert.ToInt16(this.OptionSupplementaire);
            commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);
            commande.Parameters.Add("@fabrique_sous_traitant", MySqlDbType.Int16).Value = Convert.ToInt16(this.FabriqueEnSousTraitance);
            commande.Parameters.Add("@approuve_completion_fabrication", MySqlDbType.Int16).Value = Convert.ToInt16(this.ApprobationRequiseCompletionFabrication);
            commande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = this.DescriptionAn;
            // The insert gives no column list, so the values must match the table's column order.
            // The leading null is in the first position and lets the database generate the id. The
            // other eleven parameters follow in the order written here.
            commande.CommandText = "insert into procede_fabrication values(null,@code, @desc, @cout, @prix, @unitemesure, @type, @optionsupplementaire,@actif,@fabrique_sous_traitant,@approuve_completion_fabrication,@descriptionAn);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            // LastInsertedId is read after the parameters are cleared. It comes from the statement
            // just executed, not from the parameter collection.
            this.IdProcede = (int)commande.LastInsertedId;
        }
        /// <summary>
        /// Rewrites every editable column of the row whose idprocede matches IdProcede. Code is not
        /// in the SET list; UpdateCode changes it on its own.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            // Uses the same blank-to-null rule as Insert, so both paths store Type and
            // DescriptionAn the same way.
            if (String.IsNullOrWhiteSpace(this.Type)) this.Type = null;
            if (String.IsNullOrWhiteSpace(this.DescriptionAn)) this.DescriptionAn = null;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProcede;
            commande.Parameters.Add("@desc", MySqlDbType.String).Value = this.Description;
            commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = this.Cout;
            commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
            commande.Parameters.Add("@unitemesure", MySqlDbType.Int32).Value = this.IdUniteMesure;
            commande.Parameters.Add("@type", MySqlDbType.String).Value = this.Type;
            commande.Parameters.Add("@optionsupplementaire", MySqlDbType.Int16).Value = Convert.ToInt16(this.OptionSupplementaire);
            commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);
            commande.Parameters.Add("@fabrique_sous_traitant", MySqlDbType.Int16).Value = Convert.ToInt16(this.FabriqueEnSousTraitance);
            commande.Parameters.Add("@approuve_completion_fabrication", MySqlDbType.Int16).Value = Convert.ToInt16(this.ApprobationRequiseCompletionFabrication);
            commande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = this.DescriptionAn;
            commande.CommandText = "update procede_fabrication set description = @desc, cout = @cout, prix = @prix, idunite_mesure = @unitemesure, type = @type,option_supplementaire = @optionsupplementaire, actif = @actif,fabrique_soustraitance = @fabrique_sous_traitant, approbation_requise_completion = @approuve_completion_fabrication, description_an = @descriptionAn where idprocede = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Changes only the code column of the matching row. No other column is touched.
        /// </summary>
        public void UpdateCode(MySqlCommand commande)
        {
            if (String.IsNullOrWhiteSpace(this.Type)) this.Type = null;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProcede;
            commande.Parameters.Add("@code", MySqlDbType.String).Value = this.Code;
            commande.CommandText = "update procede_fabrication set code = @code where idprocede = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Writes only the subcontracting flag for the matching row.
        /// </summary>
        public void UpdateSousTraitance(MySqlCommand commande)
        {
            if (String.IsNullOrWhiteSpace(this.Type)) this.Type = null;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProcede;
            commande.Parameters.Add("@fabrique_sous_traitant", MySqlDbType.String).Value = this.FabriqueEnSousTraitance;
            commande.CommandText = "update procede_fabrication set fabrique_soustraitance = @fabrique_sous_traitant where idprocede = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Removes the procedure row matched by IdProcede. The in-memory object is left unchanged.
        /// </summary>
        public void Delete(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProcede;
            commande.CommandText = "delete from procede_fabrication where idprocede = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Returns the English description only when isAnglais is true and DescriptionAn is not
        /// blank. Otherwise it returns Description. For example, isAnglais true with DescriptionAn
        /// "  " returns Description, and isAnglais false always returns Description.
        /// </summary>
        public string GetDescription(bool isAnglais)
        {
            if (isAnglais && !string.IsNullOrWhiteSpace(DescriptionAn)) return DescriptionAn;
            else return Description;
        }

        /// <summary>
        /// A workstation row with a name and a position given by Ordre. It is persisted to
        /// poste_fabrication with the same add, execute and clear sequence.
        /// </summary>
        public class PosteFabrication
        {
            public int IdPosteFabrication { get; set; }
            public string Nom { get; set; }
            public int Ordre { get; set; }
            public bool SousTraitance;
            public PosteFabrication(int id, string nom, int ordre)
            {
                this.IdPosteFabrication = id;
                this.Nom = nom;
                this.Ordre = ordre;
            }

            /// <summary>
            /// The insert has no column list, so it relies on the table's order: null for the
            /// generated id, then nom, then ordre. The new id is then copied into
            /// IdPosteFabrication.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = this.Nom;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = this.Ordre;
                commande.CommandText = "insert into poste_fabrication values(null, @nom, @ordre);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                this.IdPosteFabrication = (int)commande.LastInsertedId;
            }

            /// <summary>
            /// Writes both nom and ordre for the row whose id matches IdPosteFabrication.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdPosteFabrication;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = this.Nom;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = this.Ordre;
                commande.CommandText = "update poste_fabrication set nom = @nom, ordre = @ordre where idposte_fabrication = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes the given ordre to the database first and copies it into Ordre only after
            /// ExecuteNonQuery returns. If execution throws, the in-memory Ordre keeps its old
            /// value.
            /// </summary>
            public void UpdateOrdre(MySqlCommand commande, int ordre)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdPosteFabrication;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;
                commande.CommandText = "update poste_fabrication set ordre = @ordre where idposte_fabrication = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                this.Ordre = ordre;
            }

            /// <summary>
            /// Deletes the workstation row by its id. No link rows in procede_fabrication_poste are
            /// removed here.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdPosteFabrication;
                commande.CommandText = "delete from poste_fabrication where idposte_fabrication = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// One link between a procedure and a workstation. The pair IdProcede and
        /// IdPosteFabrication identifies the row.
        /// </summary>
        public class ProcedeFabricationPoste
        {
            public int IdProcede { get; set; }
            public int IdPosteFabrication { get; set; }
            /// <summary>
            /// Display name of the workstation. No method here writes it to the database.
            /// </summary>
            public string NomPosteFabrication;
            public ProcedeFabricationPoste(int idprocede, int idpostefabrication)
            {
                this.IdProcede = idprocede;
                this.IdPosteFabrication = idpostefabrication;
            }
            /// <summary>
            /// Inserts the pair as a two-column row. The value order must match the table:
            /// procedure id first, then workstation id.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = this.IdProcede;
                commande.Parameters.Add("@idposte_fabrication", MySqlDbType.Int32).Value = this.IdPosteFabrication;
                commande.CommandText = "insert into procede_fabrication_poste values(@idprocede, @idposte_fabrication);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                this.IdProcede = (int)commande.LastInsertedId;
            }
            /// <summary>
            /// Deletes the link row only when both ids match. Other links of the same procedure or
            /// workstation remain.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = this.IdProcede;
                commande.Parameters.Add("@idposte_fabrication", MySqlDbType.Int32).Value = this.IdPosteFabrication;
                commande.CommandText = "delete from procede_fabrication_poste where idprocede = @idprocede and idposte_fabrication = @idposte_fabrication;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Static form of Delete for callers that have the two ids but no instance. It runs the
            /// same delete.
            /// </summary>
            public static void Delete(MySqlCommand commande, int idprocede, int idposte)
            {
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = idprocede;
                commande.Parameters.Add("@idposte", MySqlDbType.Int32).Value = idposte;
                commande.CommandText = "delete from procede_fabrication_poste where idprocede = @idprocede and idposte_fabrication = @idposte;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// One link between a procedure and a category. The pair IdProcede and IdCategorie
        /// identifies the row, and it is handled like the workstation link.
        /// </summary>
        public class ProcedeFabricationCategorie
        {
            public int IdProcede { get; set; }
            public int IdCategorie { get; set; }
            public ProcedeFabricationCategorie(int idprocede, int idcategorie)
            {
                this.IdProcede = idprocede;
                this.IdCategorie = idcategorie;
            }
            /// <summary>
            /// Inserts the procedure id and the category id in that positional order.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = this.IdProcede;
                commande.Parameters.Add("@idcategorie", MySqlDbType.Int32).Value = this.IdCategorie;
                commande.CommandText = "insert into procede_fabrication_categorie values(@idprocede, @idcategorie);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                this.IdProcede = (int)commande.LastInsertedId;
            }
            /// <summary>
            /// Removes the single link row that matches both IdProcede and IdCategorie.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = this.IdProcede;
                commande.Parameters.Add("@idcategorie", MySqlDbType.Int32).Value = this.IdCategorie;
                commande.CommandText = "delete from procede_fabrication_categorie where idprocede = @idprocede and idcategorie = @idcategorie;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Static form of Delete that takes the two ids directly. It uses the same parameter
            /// names and statement as the instance method.
            /// </summary>
            public static void Delete(MySqlCommand commande, int idprocede, int idcategorie)
            {
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = idprocede;
                commande.Parameters.Add("@idcategorie", MySqlDbType.Int32).Value = idcategorie;
                commande.CommandText = "delete from procede_fabrication_categorie where idprocede = @idprocede and idcategorie = @idcategorie;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
    }
}
