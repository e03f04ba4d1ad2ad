/*
 * Stores repair records and their detail lines in the MySQL tables reparations and
 * reparations_details. Each object writes itself through a command taken from a new Connexion
 * inside a using block: it opens the connection, runs one statement, then closes it. A Reparations
 * or Detail gets its database id from its constructor or from LastInsertedId after Insert. A
 * detail line holds its parent's id, which a new Reparations only has once its Insert has run.
 * Recherche only holds the joined values of a search and has no database code.
 */
using System;
using MySqlConnector;


namespace RENSATIX.Entites
{
    public class Reparations
    {
        /// <summary>
        /// idReparation has no public setter, so it changes only through the constructor or Insert,
        /// and Update and Existe use it to find the row.
        /// </summary>
        private int idReparation, idAppelService, idFournService, idAssignation;
        private string details;

        public int IdReparation { get { return idReparation; } }
        public int IdAppelService { get { return idAppelService; } set { idAppelService = value; } }
        public int IdFournService { get { return idFournService; } set { idFournService = value; } }
        public int IdAssignation { get { return idAssignation; } set { idAssignation = value; } }
        public string Details { get { return details; } set { details = value; } }

        /// <summary>
        /// Pass 0 or any other placeholder as idReparation for a record that is not yet stored;
        /// Insert overwrites it with the generated key.
        /// </summary>
        public Reparations(int idReparation, int idAppelService, int idFournService, int idAssignation, string details)
        {
            this.idReparation = idReparation;
            IdAppelService = idAppelService;
            IdFournService = idFournService;
            IdAssignation = idAssignation;
            Details = details;
        }

        public void Insert()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idAS", MySqlDbType.Int32).Value = idAppelService;
                cmd.Parameters.Add("@idFS", MySqlDbType.Int32).Value = idFournService;
                cmd.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAssignation;
                cmd.Parameters.Add("@detail", MySqlDbType.String).Value = details;

                // The insert lists no columns, so the values must follow the table's column order;
                // the leading null lets the database assign the auto-increment key.
                cmd.CommandText = "insert into reparations values(null, @idAS, @idFS, @idAss, @detail);";
                cmd.Connection.Open(); cmd.ExecuteNonQuery();
                // LastInsertedId is read right after ExecuteNonQuery, while the connection is
                // still open, so it is the key of the row just inserted.
                idReparation = Convert.ToInt32 ( cmd.LastInsertedId );
                cmd.Connection.Close(); cmd.Parameters.Clear();
            }
        }

        public void Update()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idRep", MySqlDbType.Int32).Value = idReparation;
                cmd.Parameters.Add("@idAS", MySqlDbType.Int32).Value = idAppelService;
                cmd.Parameters.Add("@idFS", MySqlDbType.Int32).Value = idFournService;
                cmd.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAssignation;
                cmd.Parameters.Add("@detail", MySqlDbType.String).Value = details;

                // The WHERE clause uses idReparation; if no row has that id, no row changes and no
                // error is raised here.
                cmd.CommandText = "update reparations set idappelservice = @idAS, idfournisseurservice = @idFS, idassignation = @idAss, details = @detail where idreparations = @idRep;";
                cmd.Connection.Open(); cmd.ExecuteNonQuery(); cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns true when a row with this object's idReparation exists, for example after Insert
        /// has set it from the generated key.
        /// </summary>
        public bool Existe()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idReparation;
                cmd.CommandText = "SELECT idReparations FROM reparations WHERE idReparations = @id";
                cmd.Connection.Open(); MySqlDataReader reader = cmd.ExecuteReader();
                // HasRows is read before the connection is closed, because the reader can no
                // longer be used afterwards.
                bool res = reader.HasRows; cmd.Connection.Close(); cmd.Parameters.Clear();
                return res;
            }
        }

        /// <summary>
        /// One stock line of a repair, with its quantity, branch and a flag for whether the stock
        /// was already deducted.
        /// </summary>
        public class Detail
        {
            private int idReparationDetails, idStock, idReparation, idSuccursale;
            private decimal quantite;
            private bool deduit;

            public int IdReparationDetails { get { return idReparationDetails; } }
            public int IdReparation {  get { return idReparation; } set { idReparation = value; } }
            public int IdStock { get { return idStock; } set { idStock = value; } }
            public decimal Quantite { get { return quantite; } set { quantite = value; } }
            public bool Deduit { get { return deduit; } set { deduit = value; } }
            public int IdSuccursale { get { return idSuccursale; } set { idSuccursale = value; } }

            /// <summary>
            /// Use this constructor to insert or fully update a line, since Insert and Update write
            /// every field.
            /// </summary>
            public Detail(int idRepDtl, int idRep, int idStock, decimal qte, bool deduit, int idSuccursale)
            {
                this.idReparationDetails = idRepDtl;
                IdReparation = idRep;
                IdStock = idStock;
                Quantite = qte;
                Deduit = deduit;
                IdSuccursale = idSuccursale;
            }

            /// <summary>
            /// The other fields keep their defaults (0, 0m, false), so use this form only with
            /// Deduire or Supprimer, which need nothing but idReparationDetails; Update would write
            /// those defaults to the row.
            /// </summary>
            public Detail(int idRepDtl, int idRep)
            {
                IdReparation = idRep;
                this.idReparationDetails = idRepDtl;
            }

            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idRep", MySqlDbType.Int32).Value = idReparation;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = quantite;
                    // Convert.ToInt16 turns the bool into 1 for true and 0 for false, because the
                    // column stores a number.
                    cmd.Parameters.Add("@deduit", MySqlDbType.Int16).Value = Convert.ToInt16 ( deduit );
                    cmd.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;

                    // As in the parent's insert, the positional values depend on the table's
                    // column order, with null for the auto-increment key.
                    cmd.CommandText = "insert into reparations_details values(null, @idRep, @idStck, @qte, @deduit, @idSuccursale);";
                    cmd.Connection.Open(); cmd.ExecuteNonQuery();
                    idReparationDetails = Convert.ToInt32 ( cmd.LastInsertedId );
                    cmd.Connection.Close(); cmd.Parameters.Clear();
                }
            }

            public void Update()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idReparationDetails;
                    cmd.Parameters.Add("@idRep", MySqlDbType.Int32).Value = idReparation;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = quantite;
                    cmd.Parameters.Add("@deduit", MySqlDbType.Int16).Value = Convert.ToInt16(deduit);
                    cmd.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;

                    // The statement uses @idRep nowhere, so Update cannot move a line to another
                    // repair; only stock, quantity, flag and branch change.
                    cmd.CommandText = "update reparations_details set idstock = @idStck, quantite = @qte, deduit = @deduit, idsuccursale = @idSuccursale where idreparations_details = @idDtl;";
                    cmd.Connection.Open(); cmd.ExecuteNonQuery(); cmd.Connection.Close(); cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets deduit to 1 in the stored row only; the object's Deduit property keeps its old
            /// value, and the stock quantity itself is not changed here.
            /// </summary>
            public void Deduire()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idReparationDetails;

                    cmd.CommandText = "update reparations_details set deduit = 1 where idreparations_details = @id;";
                    cmd.Connection.Open(); cmd.ExecuteNonQuery(); cmd.Connection.Close(); cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes the single detail row whose key equals idReparationDetails; if none matches,
            /// nothing happens.
            /// </summary>
            public void Supprimer()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idReparationDetails;

                    cmd.CommandText = "delete from reparations_details where idreparations_details = @id;";
                    cmd.Connection.Open(); cmd.ExecuteNonQuery(); cmd.Connection.Close(); cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Couche supplémentaire de l'objet principale permettant de contenir les jointures présentes dans la recherche avec filtres multicritères
        /// </summary>
        public class Recherche
        {
            /// <summary>
            /// numAppelService and the name and code fields come from joined tables; they are shown
            /// in search results but no method here writes them back.
            /// </summary>
            private int idReparation, idAppelService, idFournService, numAppelService;
            private string details, codeFournService, nomFournService, nomClient;

            public int IdReparation { get { return idReparation; } }
            public int IdAppelService { get { return idAppelService; } set { idAppelService = value; } }
            public int NumAppelService { get { return numAppelService; } set { numAppelService = value; } }
            public int IdFournService { get { return idFournService; } set { idFournService = value; } }
            public string CodeFournService { get { return codeFournService; } set { codeFournService = value; } }
            public string Details { get { return details; } set { details = value; } }
            public string NomFournService { get { return nomFournService; } set { nomFournService = value; } }
            public string NomClient { get { return nomClient; } set { nomClient = value; } }

            /// <summary>
            /// The parameter order differs from the field order: details comes before
            /// numAppelService and the supplier code and name, so callers must follow this
            /// signature.
            /// </summary>
            public Recherche(int idReparation, int idAppelService, int idFournService, string details, int numAppelService, string codeFournService, string nomFournService, string nomClient)
            {
                this.idReparation = idReparation;
                IdAppelService = idAppelService;
                IdFournService = idFournService;
                Details = details;
                NumAppelService = numAppelService;
                CodeFournService = codeFournService;
                NomFournService = nomFournService;
                NomClient = nomClient;
            }
        }
    }
}
