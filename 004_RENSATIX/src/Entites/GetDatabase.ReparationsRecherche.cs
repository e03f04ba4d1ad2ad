// Membres de GetDatabase.AppelService appelés par frmReparation2 et frmRechercheReparation (réparations d'un appel de service).
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class AppelService
        {
            /// <summary>
            /// Counts repairs with this id and reports whether the count is above zero. An unknown
            /// id gives false rather than an empty result.
            /// </summary>
            public bool ReparationExiste(int idReparation)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idRep", MySqlDbType.Int32).Value = idReparation;
                    cmd.CommandText = "select count(*) from reparations where idreparations = @idRep;";
                    cmd.Connection.Open();
                    // MySQL returns count(*) as a 64-bit integer. Convert.ToInt32 accepts it,
                    // whereas a direct (int) cast of the boxed value would throw.
                    bool existe = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return existe;
                }
            }

            // Même lecture que GetReparationParId(int), sur la base et le serveur donnés.
            public Reparations GetReparationParId(int idReparation, string database, string address)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idRep", MySqlDbType.Int32).Value = idReparation;
                    cmd.CommandText = "select idreparations, idappelservice, idfournisseurservice, idassignation, details from reparations where idreparations = @idRep;";
                    cmd.Connection.Open();
                    Reparations rep = null;
                    // Only the first row is read, so the result is null when no repair has this
                    // id. The four id columns must be non-null, while a NULL details column is
                    // passed as an empty string.
                    using (var reader = cmd.ExecuteReader())
                        if (reader.Read())
                            rep = new Reparations(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.IsDBNull(4) ? string.Empty : reader.GetString(4));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return rep;
                }
            }

            // Ligne de pièce par son id (null si elle n'existe pas).
            public Reparations.Detail GetDtlParId(int idDetail)
            {
                // Reads one reparations_details row by its own key. Quantite is a decimal, so
                // fractional quantities are kept. Idrep, idstock and idsuccursale must be
                // non-null.
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDetail;
                    cmd.CommandText = "select idreparations_details, idrep, idstock, quantite, deduit, idsuccursale from reparations_details where idreparations_details = @idDtl;";
                    cmd.Connection.Open();
                    Reparations.Detail dtl = null;
                    // Deduit is fetched with GetValue and compared with zero, so any numeric
                    // storage of the flag works: 0 gives false, and 1 or any other non-zero value
                    // gives true.
                    using (var reader = cmd.ExecuteReader())
                        if (reader.Read())
                            dtl = new Reparations.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDecimal(3), Convert.ToInt32(reader.GetValue(4)) != 0, reader.GetInt32(5));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return dtl;
                }
            }

            // Réparations d'un appel de service, avec le numéro de l'appel, le fournisseur de service et le client.
            public List<Reparations.Recherche> GetLstRechercheParAppel(int idAppel)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idAppel", MySqlDbType.Int32).Value = idAppel;
                    // Left joins keep a repair even when its call, service supplier or client row
                    // is missing, and ifnull turns each gap into 0 or an empty string so the
                    // reader never meets NULL. Because concat yields NULL when either part is
                    // NULL, a supplier without a first name shows an empty name, not just the last
                    // name. The client is reached only through the call, via a.client = c.numero.
                    cmd.CommandText = "select r.idreparations, r.idappelservice, r.idfournisseurservice, ifnull(r.details, ''), ifnull(a.numero, 0), ifnull(fs.code, ''), " +
                        "ifnull(concat(fs.prenom, ' ', fs.nom), ''), ifnull(c.nom, '') from reparations as r " +
                        "left join appelservice as a on a.id = r.idappelservice left join fournisseurservice as fs on fs.id = r.idfournisseurservice " +
                        "left join client_s as c on c.numero = a.client where r.idappelservice = @idAppel order by r.idreparations;";
                    cmd.Connection.Open();
                    var lst = new List<Reparations.Recherche>();
                    // Rows arrive ordered by repair id, and a call with no repairs gives an empty
                    // list, not null. The call number goes through Convert.ToInt32(GetValue)
                    // because ifnull may return it as a different integer type.
                    using (var reader = cmd.ExecuteReader())
                        while (reader.Read())
                            lst.Add(new Reparations.Recherche(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), Convert.ToInt32(reader.GetValue(4)), reader.GetString(5), reader.GetString(6), reader.GetString(7)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
