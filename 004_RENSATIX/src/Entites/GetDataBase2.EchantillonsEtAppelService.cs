/*
 * Reads rows from MySQL tables into entity objects: delivery locations for a stock location,
 * calendar blocks, samples with their details, deposits and settlements, and service calls. Every
 * method takes a MySqlCommand from the caller, sets its CommandText and parameters, runs a reader
 * and maps columns by ordinal position, so each table's column order must match the indexes used
 * here. The methods that add parameters clear them before returning, so the same command can be
 * reused with the same parameter names. Each reader is disposed before the method returns, which
 * lets the next query run on the same connection, because a connection holds only one open reader
 * at a time.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Reception
        {
            /// <summary>
            /// Returns every delivery-location row linked to the given stock location, in the order
            /// the server returns them, or an empty list when none match.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstLivLocParIdLocStock(MySqlCommand commande, int idLocStock)
            {
                // The parameter name must match the placeholder in the query text below; it is
                // removed again by Parameters.Clear before returning.
                commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;

                commande.CommandText = "select ll.* from livraisons_localisation as ll where ll.idlocalisation_stock = @idLocStck;";

                var myreader = commande.ExecuteReader();

                List<LivraisonsLocalisation> lstLivLocs = new List<LivraisonsLocalisation>();

                while (myreader.Read())
                {
                    // Columns are read by position: 0 to 2 feed the constructor, 3 is the
                    // delivered quantity, 4 the cut detail, 5 the pieces text and 6 the earlier
                    // value. Adding or reordering columns in the table shifts these indexes.
                    LivraisonsLocalisation livLoc = new LivraisonsLocalisation(myreader.GetInt32(0), myreader.GetInt32(1), myreader.GetInt32(2));
                    livLoc.QteLivree = myreader.GetDecimal(3);
                    livLoc.DetailCoupe = myreader.GetString(4);
                    livLoc.Pieces = myreader.GetString(5);
                    livLoc.Avant = myreader.GetDecimal(6);
                    lstLivLocs.Add(livLoc);
                }
                myreader.Dispose();
                // Clearing the parameters lets the caller reuse this command, and lets another
                // method add a parameter with the same name without a duplicate-name error.
                commande.Parameters.Clear();
                return lstLivLocs;
            }
        }

        /// <summary>
        /// Query helpers for calendar blocks. Inside GetDatabase2, the bare name AgendaBloquer
        /// refers to this nested class, so the entity type has to be written as
        /// Entites.AgendaBloquer.
        /// </summary>
        public class AgendaBloquer
        {
            public AgendaBloquer()
            {

            }

            /// <summary>
            /// Lists the blocks whose end day is today or later. The comparison is on dates only,
            /// so a block ending today is still returned. Rows come back with the latest end date
            /// first. No parameters are added, so nothing is cleared afterwards.
            /// </summary>
            public List<Entites.AgendaBloquer> GetLstAgendaBloquerAVenir(MySqlCommand commande)
            {
                commande.CommandText = "select * from agenda_bloquer where date(au) >= date(curdate()) order by au desc;";
                var reader = commande.ExecuteReader();

                List<Entites.AgendaBloquer> lst = new List<Entites.AgendaBloquer>();
                while (reader.Read())
                {
                    Entites.AgendaBloquer bloquer = new Entites.AgendaBloquer(reader.GetInt32(0), reader.GetDateTime(1), reader.GetDateTime(2), reader.GetString(3));
                    // The eight flags are stored as small integers. Convert.ToBoolean turns any
                    // nonzero value into true and zero into false.
                    bloquer.CommentaireInstallation = Convert.ToBoolean(reader.GetInt16(4));
                    bloquer.CommentaireLivraison = Convert.ToBoolean(reader.GetInt16(5));
                    bloquer.CommentaireCueillette = Convert.ToBoolean(reader.GetInt16(6));
                    bloquer.CommentaireRendezVous = Convert.ToBoolean(reader.GetInt16(7));
                    bloquer.SuspendreInstallation = Convert.ToBoolean(reader.GetInt16(8));
                    bloquer.SuspendreLivraison = Convert.ToBoolean(reader.GetInt16(9));
                    bloquer.SuspendreCueillette = Convert.ToBoolean(reader.GetInt16(10));
                    bloquer.SuspendreRendezVous = Convert.ToBoolean(reader.GetInt16(11));
                    lst.Add(bloquer);
                }
                reader.Dispose();

                return lst;
            }

            /// <summary>
            /// Returns true when at least one block covers the given day and suspends the requested
            /// kind of appointment. For example, a block from day 10 to day 12 with
            /// suspendre_livraison = 1 makes a livraison check for day 11 return true, and a
            /// cueillette check for the same day return false unless its cueillette flag is also
            /// set.
            /// </summary>
            public bool Bloquer(MySqlCommand commande, DateTime date, InstallationAssignation.Type typeHoraire)
            {
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                // Both bounds are inclusive and compared as dates, so the time of day in du and au
                // is ignored. The query text ends with a space so that the filter appended below
                // joins it correctly.
                commande.CommandText = "select idagenda_bloquer from agenda_bloquer where date(@date) >= date(du) and date(@date) <= date(au) ";

                // Only the four listed types append a suspension filter. Any other value leaves
                // the query without one, and then any block covering the day counts.
                switch (typeHoraire)
                {
                    case InstallationAssignation.Type.cueillette:
                        {
                            commande.CommandText += "and suspendre_cueillette = 1;";
                        }break;
                    case InstallationAssignation.Type.installation:
                        {
                            commande.CommandText += "and suspendre_installation = 1;";
                        }break;
                    case InstallationAssignation.Type.livraison:
                        {
                            commande.CommandText += "and suspendre_livraison = 1;";
                        }break;
                    case InstallationAssignation.Type.rendezvous:
                        {
                            commande.CommandText += "and suspendre_rendez_vous = 1;";
                        }break;
                }

                var reader = commande.ExecuteReader();
                // Only the presence of a matching row matters here, so no row is actually read.
                var bloquer = reader.HasRows;
                reader.Dispose();
                commande.Parameters.Clear();
                return bloquer;
            }
        }

        public class Echantillon
        {
            public Echantillon()
            {

            }

            /// <summary>
            /// Loads one sample by its id, or returns null when no row has that id.
            /// </summary>
            public Echantillons GetEchantillonParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select * from echantillons where idechantillons = @id;";

                var reader = commande.ExecuteReader();

                Echantillons ech = null;
                if (reader.Read())
                {
                    // The constructor takes columns 0, 3, 2 and 9, in that order. The other
                    // columns are assigned afterwards, and the called flag in column 8 is
                    // converted from a small integer.
                    ech = new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9));
                    ech.IdClient = reader.GetInt32(1);
                    ech.Pieces = reader.GetString(4);
                    ech.Depot = reader.GetDecimal(5);
                    ech.ModePaiement = reader.GetInt32(6);
                    ech.MtnRemis = reader.GetInt32(7);
                    ech.Appele = Convert.ToBoolean(reader.GetInt16(8));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return ech;
            }

            /// <summary>
            /// Builds one display row per sample of the client. The client's name, the product
            /// list, the payment mode name, the user name, an unreturned-detail indicator and the
            /// client's phone numbers are all gathered in a single query.
            /// </summary>
            public List<VirtualMode.VmEchantillons> GetLstEchantillonsParClient(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                // Grouping by sample id turns the detail join into one row per sample. The product
                // subquery joins every product name with ' | ', so details A and B give "A | B".
                // Column 11 is the id of a detail whose retour equals the literal in the query, or
                // 0. Column 12 joins the client's phone numbers, or is empty when there are none.
                commande.CommandText = "select e.idechantillons, concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')), e.sortie, " +
                    "(select group_concat(dtl.produit separator ' | ') from echantillons_detail as dtl where dtl.idechantillons = e.idechantillons), e.depot, " +
                    "coalesce(mode.nom, ''), coalesce(mode.nom, ''), e.pieces, u.nomusager, e.appele, e.succursale, " +
                    "coalesce((select dtl2.idechantillons_detail from echantillons_detail as dtl2 where dtl2.retour = '0001-01-01' " +
                    "and dtl2.idechantillons = dtl.idechantillons limit 1), 0), " +
                    "coalesce((select group_concat(t.numero separator ' | ') from client_s_telephone as t " +
                    "where t.idclient = e.idclient), '') " +
                    "from echantillons_detail as dtl " +
                    "join echantillons as e on e.idechantillons = dtl.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient " +
                    "left join mode_paiement_s as mode on mode.idmode_paiement = e.mode_paiement " +
                    "join usager as u on u.id = e.idusager " +
                    "where e.idclient = @idClient group by e.idechantillons order by dtl.retour;";
                var reader = commande.ExecuteReader();

                List<VirtualMode.VmEchantillons> lst = new List<VirtualMode.VmEchantillons>();

                while (reader.Read())
                {
                    // Column 11 is an id or 0, so the flag is true exactly when the sample still
                    // has a detail matching the unreturned retour value.
                    lst.Add(new VirtualMode.VmEchantillons(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2), reader.GetString(3), reader.GetDecimal(4),
                        reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), Convert.ToBoolean(reader.GetInt16(9)), reader.GetInt32(10),
                        Convert.ToBoolean(reader.GetInt32(11)),
                        reader.GetString(12)));
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Returns every detail row (product, return date, returning user, return branch) of
            /// the given sample, or an empty list.
            /// </summary>
            public List<Echantillons.Detail> GetLstProduitsParEchantillon(MySqlCommand commande, int idEchantillon)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEchantillon;
                commande.CommandText = "select * from echantillons_detail where idechantillons = @id;";

                var reader = commande.ExecuteReader();
                List<Echantillons.Detail> lst = new List<Echantillons.Detail>();

                while (reader.Read())
                {
                    Echantillons.Detail dtl = new Echantillons.Detail(reader.GetInt32(0), reader.GetInt32(1));
                    dtl.Produit = reader.GetString(2);
                    dtl.Retour = reader.GetDateTime(3);
                    dtl.IdUsagerRetour = reader.GetInt32(4);
                    dtl.SuccursaleDeRetour = reader.GetInt32(5);
                    lst.Add(dtl);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Loads one detail row by its own id, or returns null when it does not exist.
            /// </summary>
            public Echantillons.Detail GetDtlParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = id;
                commande.CommandText = "select * from echantillons_detail where idechantillons_detail = @id;";
                var reader = commande.ExecuteReader();

                Echantillons.Detail dtl = null;
                if (reader.Read())
                {
                    dtl = new Echantillons.Detail(reader.GetInt32(0), reader.GetInt32(1));
                    dtl.Produit = reader.GetString(2);
                    dtl.Retour = reader.GetDateTime(3);
                    dtl.IdUsagerRetour = reader.GetInt32(4);
                    dtl.SuccursaleDeRetour = reader.GetInt32(5);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return dtl;
            }

            /// <summary>
            /// Returns true when the sample still has a detail whose retour equals the literal in
            /// the query. The coalesce yields that detail's id or 0, and Convert.ToBoolean maps
            /// nonzero to true.
            /// </summary>
            public bool EchantillonNonRetourne(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select coalesce((select dtl.idechantillons_detail from echantillons_detail as dtl where dtl.idechantillons = e.idechantillons and dtl.retour = '0001-01-01' limit 1), 0) from echantillons as e where e.idechantillons = @id;";

                var reader = commande.ExecuteReader();
                // When no sample has this id, no row is read and the method still answers true.
                var retour = true;
                if (reader.Read())
                    retour = Convert.ToBoolean(reader.GetInt32(0));
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Returns true when the positive-amount payment of the sample carries a non-blank
            /// facture_acomba value. Only the first such row is examined.
            /// </summary>
            public bool DepotTransfere(MySqlCommand commande, int idEchan)
            {
                commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchan;
                commande.CommandText = "select facture_acomba from echantillons_paiement where idechantillons = @idEchan and montant > 0;";

                var reader = commande.ExecuteReader();

                var transfere = false;

                // If no row exists, Read returns false, the string check is skipped and the result
                // stays false.
                if (reader.Read() && !string.IsNullOrWhiteSpace(reader.GetString(0)))
                    transfere = true;

                reader.Dispose();
                commande.Parameters.Clear();
                return transfere;
            }

            /// <summary>
            /// Returns the first payment of the sample with a positive amount, which is treated as
            /// the deposit, or null when there is none.
            /// </summary>
            public Echantillons.Paiement GetDepot(MySqlCommand commande, int idEchan)
            {
                commande.Parameters.Add("@idechan", MySqlDbType.Int32).Value = idEchan;
                commande.CommandText = "select * from echantillons_paiement where montant > 0 and idechantillons = @idechan;";

                var reader = commande.ExecuteReader();

                Echantillons.Paiement paiement = null;

                if (reader.Read())
                {
                    paiement = new Echantillons.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetInt32(3),
                        reader.GetDecimal(4), reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetInt32(8),
                        reader.GetInt32(9), reader.GetInt32(10), Convert.ToBoolean(reader.GetInt16(11)), Convert.ToBoolean(reader.GetInt16(12)));

                    // The terminal id and terminal reference columns may be NULL. They are read
                    // only when present, so the properties keep their defaults otherwise.
                    if (!reader.IsDBNull(13))
                        paiement.IdTerminalPaiement = reader.GetInt32(13);
                    if (!reader.IsDBNull(14))
                        paiement.RefIdTerminalPaiement = reader.GetString(14);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return paiement;
            }

            /// <summary>
            /// Same mapping as GetDepot, but without the positive-amount filter: the first payment
            /// row of the sample is returned, whatever its amount.
            /// </summary>
            public Echantillons.Paiement GetDepotParIdEchan(MySqlCommand commande, int idEchan)
            {
                commande.Parameters.Add("@idechan", MySqlDbType.Int32).Value = idEchan;
                commande.CommandText = "select * from echantillons_paiement where idechantillons = @idechan;";

                var reader = commande.ExecuteReader();

                Echantillons.Paiement paiement = null;

                if (reader.Read())
                {
                    paiement = new Echantillons.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetInt32(3),
                        reader.GetDecimal(4), reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetInt32(8),
                        reader.GetInt32(9), reader.GetInt32(10), Convert.ToBoolean(reader.GetInt16(11)), Convert.ToBoolean(reader.GetInt16(12)));

                    if (!reader.IsDBNull(13))
                        paiement.IdTerminalPaiement = reader.GetInt32(13);
                    if (!reader.IsDBNull(14))
                        paiement.RefIdTerminalPaiement = reader.GetString(14);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return paiement;
            }

            /// <summary>
            /// Loads one settlement by its id, or returns null when none matches.
            /// </summary>
            public Echantillons.Reglement GetReglementParId(MySqlCommand commande, int idReglement)
            {
                commande.Parameters.Add("@idReglement", MySqlDbType.Int32).Value = idReglement;
                commande.CommandText =
                    "select * from echantillons_reglement where idechantillons_reglement = @idReglement;";

                var reader = commande.ExecuteReader();

                Echantillons.Reglement reglement = null;

                if (reader.Read())
                {
                    // The two terminal fields are passed as null to the constructor and filled in
                    // below only when the columns hold values.
                    reglement = new Echantillons.Reglement(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                        reader.GetInt32(3), reader.GetDateTime(4), Convert.ToBoolean(reader.GetInt16(5)),
                        Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7), null, null);

                    if (!reader.IsDBNull(8))
                        reglement.IdTerminalPaiement = reader.GetInt32(8);
                    if (!reader.IsDBNull(9))
                        reglement.RefIdTerminalPaiement = reader.GetString(9);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return reglement;
            }
        }

        public class AppelService
        {
            public AppelService()
            {

            }

            /// <summary>
            /// Loads the service call with the given number, or returns null. If several rows share
            /// the number, only the first one read is used.
            /// </summary>
            public Entites.AppelService GetAppelServiceParNumero(MySqlCommand commande, int numero)
            {
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = numero;

                commande.CommandText = "SELECT * FROM appelservice WHERE numero = @numero";

                var reader = commande.ExecuteReader();

                Entites.AppelService service = null;

                if (reader.Read())
                {
                    // Columns 0 to 25 map positionally onto the constructor, with 15 and 16 read
                    // as doubles, so the table's column order must stay in step with this list.
                    service = new Entites.AppelService(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3), reader.GetString(4),
                    reader.GetInt32(5), reader.GetInt32(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetInt32(9), reader.GetDateTime(10), reader.GetDateTime(11),
                    reader.GetInt32(12), reader.GetString(13), reader.GetString(14), reader.GetDouble(15), reader.GetDouble(16), reader.GetString(17), reader.GetString(18),
                    reader.GetString(19), reader.GetString(20), reader.GetString(21), reader.GetString(22), reader.GetString(23), reader.GetInt32(24), reader.GetInt32(25));
                    // Column 26 may be NULL. dateDu is set only when it holds a value.
                    if (!reader.IsDBNull(26))
                        service.dateDu = reader.GetDateTime(26);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return service;
            }

            /// <summary>
            /// Same mapping as GetAppelServiceParNumero, but the lookup is by id. The database,
            /// address and pooling arguments are not read in this body.
            /// </summary>
            public Entites.AppelService GetAppelServiceParId(MySqlCommand commande, int id, string database = null, string address = null, bool pooling = true)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;

                commande.CommandText = "SELECT * FROM appelservice WHERE id = @id";

                var reader = commande.ExecuteReader();

                Entites.AppelService service = null;

                if (reader.Read())
                {
                    service = new Entites.AppelService(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3), reader.GetString(4),
                    reader.GetInt32(5), reader.GetInt32(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetInt32(9), reader.GetDateTime(10), reader.GetDateTime(11),
                    reader.GetInt32(12), reader.GetString(13), reader.GetString(14), reader.GetDouble(15), reader.GetDouble(16), reader.GetString(17), reader.GetString(18),
                    reader.GetString(19), reader.GetString(20), reader.GetString(21), reader.GetString(22), reader.GetString(23), reader.GetInt32(24), reader.GetInt32(25));
                    if (!reader.IsDBNull(26))
                        service.dateDu = reader.GetDateTime(26);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return service;
            }
        }

        public partial class RetenueContractuelle
        {
            /// <summary>
            /// The constructor takes no arguments and has an empty body.
            /// </summary>
            public RetenueContractuelle() { }
        }
    }
}
