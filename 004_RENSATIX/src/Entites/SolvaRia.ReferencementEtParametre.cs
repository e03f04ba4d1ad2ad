using MySqlConnector;
using RENSATIX.Solvaria_Regroupement;
using System.Collections.Generic;
using static RENSATIX.Entites.SolvaRia.Erreur;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class SolvaRia
        {
            /// <summary>
            /// Maps every row of solvaria_referencement by column position, so the table's column
            /// order must match the constructor's argument order. Column 3 is read as a 16-bit
            /// integer and cast to Type with no range check, so an unlisted value passes through as
            /// an undefined enum value.
            /// </summary>
            public List<Entites.SolvaRia.Referencement> GetLstReferencement (MySqlCommand commande)
            {
                commande.CommandText = "select * from solvaria_referencement;";


                MySqlDataReader reader = commande.ExecuteReader();

                List<Entites.SolvaRia.Referencement> lstReference = new List<Entites.SolvaRia.Referencement>();

                while (reader.Read())
                {
                    lstReference.Add(new Entites.SolvaRia.Referencement(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), (Type)reader.GetInt16(3)));
                }

                // The reader is disposed before returning because the connection allows only one
                // open reader, and the caller reuses the same command and connection.
                reader.Dispose();
                commande.Parameters.Clear();

                return lstReference;
            }

            /// <summary>
            /// Returns null when no file row exists for idsolvaria. If several rows match, only the
            /// first one is used.
            /// </summary>
            public Entites.SolvaRia.FichierBin GetFichierBinParIdSolvaria (MySqlCommand commande, int idsolvaria)
            {
                commande.Parameters.Add ("@id", MySqlDbType.Int32).Value = idsolvaria;
                commande.CommandText = "select * from solvaria_fichier where idsolvaria = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                Entites.SolvaRia.FichierBin fic = null;

                if (reader.Read ())
                {
                    // Column 1 holds the raw file content and is cast directly to byte[], so a
                    // NULL there throws here. Column 2 is cast to TypeUpdate without validation.
                    fic = new Entites.SolvaRia.FichierBin (reader.GetInt32 (0), (byte[])reader.GetValue (1), (InventaireUpdate.TypeUpdate)reader.GetInt16 (2));
                }

                reader.Dispose ();
                // Parameters are cleared so @id does not clash with the next query run on this
                // shared command.
                commande.Parameters.Clear ();

                return fic;
            }


            /// <summary>
            /// Récupère l'information de la base de données concernant les paramètres de solvaria
            /// </summary>
            public ParametreSolvaria GetParametre(MySqlCommand commande)
            {
                // The settings live in a single row whose key is always 1. Returns null if that
                // row is absent.
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.CommandText = "select * from parametre_solvaria where idparametre_solvaria= @idParam";

                MySqlDataReader reader = commande.ExecuteReader();

                ParametreSolvaria parametre = null;

                if (reader.Read())
                {
                    parametre = new ParametreSolvaria(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3));
                    // Columns 4 to 7 are optional. When they are NULL, the matching properties
                    // keep whatever default ParametreSolvaria gives them.
                    if (!reader.IsDBNull(4)) parametre.IdCompteAPayer = reader.GetInt32(4);
                    if (!reader.IsDBNull(5)) parametre.IdCompteBancaire = reader.GetInt32(5);
                    if (!reader.IsDBNull(6)) parametre.IdCompteCommission = reader.GetInt32(6);
                    if (!reader.IsDBNull(7)) parametre.PourcentageCommission = reader.GetDecimal(7);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return parametre;
            }
        }
    }
}
