/*
 * Stores an hourly rate, a description and a decimal amount, in the taux_horaire table. Callers
 * fill the properties after the parameterless constructor and then call Insert, which sets
 * IdTauxHoraire from the generated key. Later calls to Update or Delete both select the row by
 * that id. Each method opens and closes its own connection through a new Connexion.
 */
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public class TauxHoraire
    {
        public int IdTauxHoraire { get; set; }
        public string Description { get; set; }
        public decimal Taux { get; set; }

        public TauxHoraire() { }

        /// <summary>
        /// The key column receives null, and the generated value is read back through
        /// LastInsertedId. IdTauxHoraire therefore holds a stored id only after this call
        /// completes.
        /// </summary>
        public void Insert()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@Descrip", MySqlDbType.String).Value = this.Description;
                command.Parameters.Add("@taux", MySqlDbType.Decimal).Value = this.Taux;

                command.CommandText = "insert into taux_horaire values(null,@descrip,@taux);";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();

                this.IdTauxHoraire = System.Convert.ToInt32(command.LastInsertedId);
            }
        }

        /// <summary>
        /// Overwrites the description and rate columns of the row keyed by IdTauxHoraire.
        /// </summary>
        public void Update()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTauxHoraire;
                command.Parameters.Add("@Descrip", MySqlDbType.String).Value = this.Description;
                command.Parameters.Add("@taux", MySqlDbType.Decimal).Value = this.Taux;

                command.CommandText = "update taux_horaire set description = @descrip, taux_horaire = @taux where idtaux_horaire = @id;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes the row keyed by IdTauxHoraire, and the object keeps all its values, including
        /// the id, afterwards.
        /// </summary>
        public void Delete()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTauxHoraire;

                command.CommandText = "delete from taux_horaire where idtaux_horaire = @id;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
    } 
}
