/*
 * Holds one postal code with its country id, city, and latitude and longitude kept as strings, and
 * Insert writes it as a new row of geolocalisation_s through the MySQL command from Connexion. The
 * database assigns the row's key, and after the insert IdCode is replaced with that generated id.
 */
using MySqlConnector;

namespace RENSATIX.CRM
{
    public class VmZipCode
    {
        public int IdCode { get; set; }
        public int IdPays { get; set; }
        public string CodePostal { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Ville { get; set; }

        public VmZipCode(int id, int pays, string code, string lat, string lon, string ville)
        {
            this.IdCode = id;
            this.IdPays = pays;
            this.CodePostal = code;
            this.Latitude = lat;
            this.Longitude = lon;
            this.Ville = ville;
        }

        public void Insert()
        {
            using (Connexion bd = new Connexion(true))
            {
                var cmd = bd.MySqlCommande;
                cmd.Parameters.Add("@idCode", MySqlDbType.Int32).Value = this.IdCode;
                cmd.Parameters.Add("@idPays", MySqlDbType.Int32).Value = this.IdPays;
                cmd.Parameters.Add("@lat", MySqlDbType.String).Value = this.Latitude;
                cmd.Parameters.Add("@long", MySqlDbType.String).Value = this.Longitude;
                cmd.Parameters.Add("@codePostal", MySqlDbType.String).Value = this.CodePostal;
                cmd.Parameters.Add("@ville", MySqlDbType.String).Value = this.Ville;
                // Values are positional: null for the generated key, then country, postal code,
                // latitude, longitude and city, in the column order of geolocalisation_s.
                cmd.CommandText = "insert into geolocalisation_s values(null, @idPays,@codePostal,@lat,@long,@ville);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                // Reads the id generated by this insert back into IdCode, so the object then
                // refers to its stored row.
                this.IdCode = System.Convert.ToInt32(cmd.LastInsertedId);
            }
        }


    }
}
