// Membre de GetDatabase2.EntentePrixClient appelé par frmRechercheEntentePrixClient (recherche des ententes de prix client).
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class EntentePrixClient
        {
            // Les dates se tapent en chiffres (aaaa, aaaamm, aaaammjj). Sans afficherExpirer, les ententes échues (qui prennent fin après valide_jusquau) sont écartées.
            public List<Entites.EntentePrixClient> GetLesEntentesPourRecherche(MySqlCommand commande, string nom, string date, string valideJusquau, string client, bool afficherExpirer)
            {
                // Left joins keep ententes that have no client, and group_concat lists each linked
                // client once, sorted by name: only nom when type_client is 1, otherwise prenom
                // and nom. The ifnull turns an empty list into ''. The where 1 = 1 lets every
                // filter below be appended with a leading and.
                commande.CommandText = "select e.identente_prix_client, e.nom, e.date, e.valide_jusquau, e.prend_fin_apres_valide_jusquau, e.defaut, " +
                    "ifnull(group_concat(distinct if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) order by c.nom separator ', '), '') " +
                    "from entente_prix_client as e left join entente_prix_client_client as ec on ec.identente = e.identente_prix_client left join client_s as c on c.idclient = ec.idclient where 1 = 1 ";
                // Keeps only the digits and adds a trailing %, so the input matches the start of
                // the eight-digit date_format text. For example, "12-3" becomes "123%". Input with
                // no digits becomes "%" and matches every date.
                Func<string, string> chiffres = s => new string(s.Where(char.IsDigit).ToArray()) + "%";
                if (!string.IsNullOrWhiteSpace(nom))
                {
                    // The name matches anywhere in e.nom, not only at its start.
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = "%" + nom + "%";
                    commande.CommandText += "and e.nom like @nom ";
                }
                if (!string.IsNullOrWhiteSpace(date))
                {
                    commande.Parameters.Add("@date", MySqlDbType.String).Value = chiffres(date);
                    commande.CommandText += "and date_format(e.date, '%Y%m%d') like @date ";
                }
                if (!string.IsNullOrWhiteSpace(valideJusquau))
                {
                    commande.Parameters.Add("@valide", MySqlDbType.String).Value = chiffres(valideJusquau);
                    commande.CommandText += "and date_format(e.valide_jusquau, '%Y%m%d') like @valide ";
                }
                if (!string.IsNullOrWhiteSpace(client))
                {
                    commande.Parameters.Add("@client", MySqlDbType.String).Value = "%" + client + "%";
                    // The client filter uses its own exists subquery instead of filtering the
                    // joined rows. A matching entente therefore still lists all of its clients in
                    // the concatenated column, not only the ones that matched.
                    commande.CommandText += "and exists (select 1 from entente_prix_client_client as ec2 join client_s as c2 on c2.idclient = ec2.idclient where ec2.identente = e.identente_prix_client " +
                        "and (c2.numero like @client or c2.nom like @client or c2.prenom like @client)) ";
                }
                if (!afficherExpirer)
                {
                    // Today's date without the time. An entente whose flag is 0 is kept whatever
                    // its date. With the flag at 1 and a null valide_jusquau, the comparison is
                    // not true in SQL, so that entente is dropped.
                    commande.Parameters.Add("@curDate", MySqlDbType.Date).Value = DateTime.Now.Date;
                    commande.CommandText += "and (e.prend_fin_apres_valide_jusquau = 0 or e.valide_jusquau >= @curDate) ";
                }
                // Grouping by entente id gives group_concat one row per entente, and the order by
                // sorts the list by name.
                commande.CommandText += "group by e.identente_prix_client order by e.nom;";
                MySqlDataReader dr = commande.ExecuteReader();
                var lst = new List<Entites.EntentePrixClient>();
                while (dr.Read())
                {
                    var entente = new Entites.EntentePrixClient(dr.GetInt32(0));
                    entente.Nom = dr.GetString(1);
                    entente.Date = dr.GetDateTime(2);
                    // A null valide_jusquau leaves the property at its default.
                    if (!dr.IsDBNull(3)) entente.ValideJusquau = dr.GetDateTime(3);
                    entente.EntenteExpire = Convert.ToBoolean(dr.GetInt16(4));
                    entente.Defaut = Convert.ToBoolean(dr.GetInt16(5));
                    // Never null, because the query wraps the list in ifnull.
                    entente.GroupConcatClient = dr.GetString(6);
                    lst.Add(entente);
                }
                dr.Dispose();
                // Clearing the parameters lets the caller reuse the same command for its next
                // query.
                commande.Parameters.Clear();
                return lst;
            }
        }
    }
}
