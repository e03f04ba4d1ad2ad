/*
 * Saves, changes and removes an online-store filter characteristic in
 * parametre_en_ligne_caracteristique_filtre. Each of the three methods builds its own Connexion,
 * takes its command, opens the connection and runs one statement. It then closes the connection
 * and clears the parameters, so the object keeps no connection between calls. The id given to the
 * constructor is what Update and Delete match on.
 */
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        /// <summary>
        /// A characteristic offered as an online store filter, optionally tied to a built-in
        /// characteristic through CaracteristiqueDeRensatix.
        /// </summary>
        public class CaracteristiqueFiltre
        {
            public int IdCaracteristiqueFiltre { get; set; }
            public string NomFrancais { get; set; }
            public string NomAnglais { get; set; }
            public bool Filtre { get; set; }
            public CaracteristiqueRensatix CaracteristiqueDeRensatix { get; set; }

            /// <summary>
            /// Written to the database as its integer value, from na as 0 to nbreBoiteParPalette as
            /// 10, so members must not be reordered or inserted in the middle without remapping
            /// stored rows.
            /// </summary>
            public enum CaracteristiqueRensatix
            {
                na,
                couleur,
                collection,
                dimension,
                style,
                poid,
                nbreUniteParEmballage,
                QteTotalParEmballage,
                uniteDeVente,
                epaisseur,
                nbreBoiteParPalette
            }

            /// <summary>
            /// Only the id is set; the names stay null, Filtre stays false and
            /// CaracteristiqueDeRensatix stays na until the caller assigns them.
            /// </summary>
            public CaracteristiqueFiltre(int id)
            {
                IdCaracteristiqueFiltre = id;
            }

            public void Insert()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@nomFr", MySqlConnector.MySqlDbType.VarChar).Value = NomFrancais;
                    cmd.Parameters.Add("@nomAn", MySqlConnector.MySqlDbType.VarChar).Value = NomAnglais;
                    cmd.Parameters.Add("@filtre", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Filtre);
                    cmd.Parameters.Add("@enum", MySqlConnector.MySqlDbType.Int16).Value = (int)CaracteristiqueDeRensatix;
                    // The first column is sent as null and IdCaracteristiqueFiltre is not used,
                    // nor is any id read back, so after Insert this object still holds the id it
                    // was built with.
                    cmd.CommandText = "insert into parametre_en_ligne_caracteristique_filtre values(null,@nomFr,@nomAn,@filtre,@enum);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    // If ExecuteNonQuery throws, the close and clear lines are not reached; the
                    // using block still disposes the Connexion.
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Changes only the names and the filter flag; the linked CaracteristiqueDeRensatix is
            /// set at insert and never written here.
            /// </summary>
            public void Update()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                    cmd.Parameters.Add("@nomFr", MySqlConnector.MySqlDbType.VarChar).Value = NomFrancais;
                    cmd.Parameters.Add("@nomAn", MySqlConnector.MySqlDbType.VarChar).Value = NomAnglais;
                    cmd.Parameters.Add("@filtre", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Filtre);
                    cmd.CommandText = "update parametre_en_ligne_caracteristique_filtre set nom_fr = @nomFr, nom_an = @nomAn, filtre = @filtre where idcaracteristique_filtre = @id;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes the rows with that id; an id that matches none deletes nothing and raises no
            /// error.
            /// </summary>
            public void Delete()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                    cmd.CommandText = "delete from parametre_en_ligne_caracteristique_filtre where idcaracteristique_filtre = @id;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
