/*
 * Looks up product ensembles in the ensemble_produit table by id or by code, and checks whether a
 * code is present. Each call opens its own Connexion, optionally pointed at a given database and
 * address. The two lookups map the first returned row by column position into an EnsembleProduit
 * and return null when nothing matches; the existence check only tests whether any row came back.
 */
using System;
using RENSATIX.Ensemble_produits;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class EnsembleProduit
        {
            /// <summary>
            /// Retourne l'EnsembleProduit par son id - null si inexistant
            /// <br></br>Utilise Connexion
            /// </summary>
            public RENSATIX.Ensemble_produits.EnsembleProduit? GetEnsembleProduitParId(int idensemble, string? database = null, string? address = null)
            {
                using (var connexion = new Connexion(database, address, mustBeConnected: true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                    // idensemble is matched exactly, so at most the first returned row is used.
                    cmd.CommandText = "select * from ensemble_produit where idensemble = @id";

                    cmd.Connection.Open();
                    var rd = cmd.ExecuteReader();
                    RENSATIX.Ensemble_produits.EnsembleProduit? em = null;
                    if (rd.Read())
                    {
                        // The eight columns are mapped by position and read without null checks,
                        // so the string columns 1, 2, 3 and 6 must be non-null. Columns 4, 5 and 7
                        // become true for any non-zero value.
                        em = new RENSATIX.Ensemble_produits.EnsembleProduit(rd.GetInt32(0), rd.GetString(1), rd.GetString(2), rd.GetString(3), Convert.ToBoolean(rd.GetInt16(4)), Convert.ToBoolean(rd.GetInt16(5)), rd.GetString(6), Convert.ToBoolean(rd.GetInt16(7)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // em is still null here when no row matched.
                    return em;
                }
            }

            /// <summary>
            /// Retourne l'EnsembleProduit par son code - null si inexistant
            /// <br></br>Utilise Connexion
            /// </summary>
            public RENSATIX.Ensemble_produits.EnsembleProduit? GetEnsembleProduitParCodeEnsemble(string code, string? database = null, string? address = null)
            {
                using (var connexion = new Connexion(database, address, mustBeConnected: true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    // The code is compared with the column's own collation, so whether case or
                    // trailing spaces matter depends on the table definition.
                    cmd.CommandText = "select * from ensemble_produit where code_ensemble = @code";

                    cmd.Connection.Open();
                    var rd = cmd.ExecuteReader();
                    RENSATIX.Ensemble_produits.EnsembleProduit? em = null;
                    // If several rows share the code, only the first returned is used; with no
                    // order by, which one that is is not fixed.
                    if (rd.Read())
                    {
                        em = new RENSATIX.Ensemble_produits.EnsembleProduit(rd.GetInt32(0), rd.GetString(1), rd.GetString(2), rd.GetString(3), Convert.ToBoolean(rd.GetInt16(4)), Convert.ToBoolean(rd.GetInt16(5)), rd.GetString(6), Convert.ToBoolean(rd.GetInt16(7)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return em;
                }
            }

            /// <summary>
            /// Retourne true si un enregistrement contient le code, false si aucun enregistrement contient le code
            /// <br></br>Utilise Connexion
            /// </summary>
            public bool EnsembleProduitExisteParCodeEnsemble(string code, string? database = null, string? address = null)
            {
                using (var connexion = new Connexion(database, address, mustBeConnected: true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    // Only idensemble is selected because the result is used solely to test
                    // whether a row exists.
                    cmd.CommandText = "select idensemble from ensemble_produit where code_ensemble = @code";

                    cmd.Connection.Open();
                    var rd = cmd.ExecuteReader();

                    bool existe = false;
                    // HasRows answers without reading any row and is true for one match or for
                    // several duplicate matches alike.
                    if (rd.HasRows)
                    {
                        existe = true;
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return existe;
                }
            }
        }
    }
}
