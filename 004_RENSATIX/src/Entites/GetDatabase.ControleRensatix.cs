/*
 * Reads and deletes client control data in MySQL through MySqlConnector: one delete on annual
 * invoice rows, plus queries in the nested Archive class that rebuild ControleRensatixArchive,
 * PieceJointe and Paiement objects from rows. Every method follows the same sequence: create a
 * Connexion in a using block, take its MySqlCommande, bind any parameters, open the command's
 * connection, execute, map columns by ordinal position, then close the connection. Methods that
 * bind a parameter also clear the parameter collection at the end. Three methods map the same 34
 * columns of client_s_controle_rensatix with identical code, so any change to that table's columns
 * must be applied to all three.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ControleRensatix
        {
            /// <summary>
            /// Removes every row of controle_rensatix_facture_annuelle whose idfacture equals
            /// idFacture; when no row matches, nothing is deleted and no error is raised.
            /// </summary>
            public void DeleteFactureAnnuelle(int idFacture)
            {
                using (var connexion = new Connexion(mustBeConnected: true))
                {
                    var cmd = connexion.MySqlCommande;

                    // The id is sent as a typed Int32 parameter, not concatenated into the SQL
                    // text.
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                    cmd.CommandText = "delete from controle_rensatix_facture_annuelle where idfacture = @idFact;";
                    
                    // If Open or ExecuteNonQuery throws, the Close and Parameters.Clear calls
                    // below are skipped and only the disposal of Connexion at the end of the using
                    // block runs.
                    cmd.Connection.Open();
                    // The affected-row count returned by ExecuteNonQuery is discarded, so the
                    // caller cannot tell whether a row was actually removed.
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Groups the read-only queries for a client's control record, attachments and
            /// payments; it declares no fields, so every call stands alone.
            /// </summary>
            public class Archive
            {
                /// <summary>
                /// database and address are forwarded to the Connexion constructor, so a caller can
                /// point this one query elsewhere; the other Archive methods use Connexion's
                /// defaults. Returns null when no row matches idClient.
                /// </summary>
                public Comptabilite.Client.ControleRensatixArchive GetControleRensatix(int idClient, string? database = null, string? address = null)
                {
                    using (var connexion = new Connexion(database, address, mustBeConnected: true))
                    {
                        var cmd = connexion.MySqlCommande;

                        cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                        // The reader maps columns by position, so the column order of
                        // client_s_controle_rensatix is part of this contract: adding, removing or
                        // reordering a column in the table silently shifts every index below.
                        cmd.CommandText = "select * from client_s_controle_rensatix where idclient = @idClient;";
                        
                        cmd.Connection.Open();
                        var rd = cmd.ExecuteReader();
                        Comptabilite.Client.ControleRensatixArchive? controle = null;

                        // Only the first row is mapped; if the table held several rows for the
                        // same idclient, the rest would be ignored.
                        if (rd.Read())
                        {
                            controle = new Comptabilite.Client.ControleRensatixArchive(rd.GetInt32(0));
                            // Columns 1 to 12 may be NULL; a NULL leaves the matching property at
                            // whatever value the ControleRensatixArchive constructor gave it.
                            if (!rd.IsDBNull(1))
                                controle.AdresseIPRDP = rd.GetString(1);
                            if (!rd.IsDBNull(2))
                                controle.UsernameRDP = rd.GetString(2);
                            if (!rd.IsDBNull(3))
                                controle.PasswordRDP = rd.GetString(3);
                            if (!rd.IsDBNull(4))
                                controle.NomVPN = rd.GetString(4);
                            if (!rd.IsDBNull(5))
                                controle.AdresseIPVPN = rd.GetString(5);
                            if (!rd.IsDBNull(6))
                                controle.UsernameVPN = rd.GetString(6);
                            if (!rd.IsDBNull(7))
                                controle.PasswordVPN = rd.GetString(7);
                            if (!rd.IsDBNull(8))
                                controle.NumeroAnyDesk = rd.GetString(8);
                            if (!rd.IsDBNull(9))
                                controle.PasswordAnyDesk = rd.GetString(9);
                            if (!rd.IsDBNull(10))
                                controle.InstructionsConnexion = rd.GetString(10);
                            if (!rd.IsDBNull(11))
                                controle.LicencesRensatix = rd.GetInt16(11);
                            if (!rd.IsDBNull(12))
                                controle.LicencesMobile = rd.GetInt16(12);
                            // Columns 13 to 18 are read with no null check, so they must never be
                            // NULL or GetInt16 throws. Convert.ToBoolean on a short is true for
                            // any non-zero value: 1 and 2 both give true, only 0 gives false.
                            controle.NePaiePlus = Convert.ToBoolean(rd.GetInt16(13));
                            controle.GestionRensatix = Convert.ToBoolean(rd.GetInt16(14));
                            controle.CRM = Convert.ToBoolean(rd.GetInt16(15));
                            controle.BoutiqueEnLigne = Convert.ToBoolean(rd.GetInt16(16));
                            controle.Comptabilite = Convert.ToBoolean(rd.GetInt16(17));
                            controle.ApplicationMobile = Convert.ToBoolean(rd.GetInt16(18));
                            // The enum casts do not validate the stored number; a value with no
                            // matching member, such as 9, produces an unnamed enum value instead
                            // of an error.
                            controle.RegroupementClient = (Comptabilite.Client.ControleRensatixArchive.Regroupement)rd.GetInt16(19);
                            controle.EnvironnementClient = (Comptabilite.Client.ControleRensatixArchive.Environnement)rd.GetInt16(20);
                            controle.PlatformClient = (Comptabilite.Client.ControleRensatixArchive.Platform)rd.GetInt16(21);
                            // The three milestone dates are optional;
                            // GetControleEnAttenteDeLancement relies on column 24 being NULL to
                            // mean no launch date set.
                            if (!rd.IsDBNull(22))
                                controle.DemoInstalle = rd.GetDateTime(22);
                            if (!rd.IsDBNull(23))
                                controle.CompagnieInstalle = rd.GetDateTime(23);
                            if (!rd.IsDBNull(24))
                                controle.LancementOfficiel = rd.GetDateTime(24);
                            controle.EnsembleProduit = Convert.ToBoolean(rd.GetInt16(25));
                            // Columns 26 to 29 are read as 32-bit integers, unlike the 16-bit
                            // license counts in columns 11 and 12.
                            if (!rd.IsDBNull(26))
                                controle.LicenceDatabaseCloud = rd.GetInt32(26);
                            if (!rd.IsDBNull(27))
                                controle.HebergementComplet = rd.GetInt32(27);
                            if (!rd.IsDBNull(28))
                                controle.HebergementWeb = rd.GetInt32(28);
                            if (!rd.IsDBNull(29))
                                controle.Storage = rd.GetInt32(29);
                            controle.CRMAbonnement = Convert.ToBoolean(rd.GetInt16(30));
                            // Column 31 follows the same unchecked cast rule as columns 19 to 21,
                            // and columns 30, 32 and 33 the same non-null boolean rule as columns
                            // 13 to 18.
                            controle.TypeClient = (Comptabilite.Client.ControleRensatixArchive.TypeDeClient)rd.GetInt16(31);
                            controle.CatalogueFournisseurDetaillant = Convert.ToBoolean(rd.GetInt16(32));
                            controle.CatalogueFournisseurDistributeur = Convert.ToBoolean(rd.GetInt16(33));
                        }
                        
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        // controle is still null here when rd.Read() returned false, which is how
                        // a missing client is reported.
                        return controle;
                    }
                }

                /// <summary>
                /// Returns every attachment row for idClient, in whatever order the server returns
                /// them since the query has no order by; an empty list when the client has none.
                /// </summary>
                public List<Comptabilite.Client.ControleRensatixArchive.PieceJointe> GetLstPiecesJointe(int idClient)
                {
                    using (var connexion = new Connexion(mustBeConnected: true))
                    {
                        var cmd = connexion.MySqlCommande;

                        cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                        cmd.CommandText = "select * from client_s_controle_rensatix_pj where idclient = @idClient;";
                        
                        cmd.Connection.Open();
                        var rd = cmd.ExecuteReader();
                        List<Comptabilite.Client.ControleRensatixArchive.PieceJointe> lstPieceJointe = new();

                        while (rd.Read())
                        {
                            // All five columns are read without null checks. Column 3 is fetched
                            // with GetValue and cast to byte[], so a NULL there yields DBNull and
                            // the cast throws InvalidCastException.
                            lstPieceJointe.Add(new Comptabilite.Client.ControleRensatixArchive.PieceJointe(rd.GetInt32(0), rd.GetInt32(1), rd.GetString(2), (byte[])rd.GetValue(3), rd.GetString(4)));
                        }

                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lstPieceJointe;
                    }
                }

                /// <summary>
                /// Returns the client's most recent payment that is not cancelled, or null when
                /// there is none.
                /// </summary>
                public Transaction.Paiement GetDernierPaiement(int idClient)
                {
                    using (var connexion = new Connexion(mustBeConnected: true))
                    {
                        var cmd = connexion.MySqlCommande;

                        cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idClient;
                        // A payment counts as not cancelled when annule is NULL or 0. Sorting by
                        // date descending and keeping one row picks the latest; if two payments
                        // share that exact date, the query does not fix which one is returned.
                        cmd.CommandText =
                        "select * " +
                        "from transactions_paiement as pmt " +
                        "where pmt.idclient = @id and (pmt.annule is null or pmt.annule = 0) " +
                        "order by pmt.date desc " +
                        "limit 1;";

                        cmd.Connection.Open();
                        var rd = cmd.ExecuteReader();
                        Transaction.Paiement? lePaiement = null;
                        if (rd.Read())
                        {
                            // Column 6 is three-state: NULL keeps alaReecriture null, 0 gives
                            // false, any other value gives true.
                            bool? alaReecriture = null;

                            if (!rd.IsDBNull(6))
                                alaReecriture = Convert.ToBoolean(rd.GetInt16(6));

                            // The constructor takes columns 0, 2, 3, 5, the nullable column 6 and
                            // the boolean columns 16 and 17; the remaining columns are assigned as
                            // properties after construction.
                            lePaiement = new Transaction.Paiement(rd.GetInt32(0), rd.GetInt32(2), rd.GetInt32(3), rd.GetInt32(5), alaReecriture, Convert.ToBoolean(rd.GetInt16(16)), Convert.ToBoolean(rd.GetInt16(17)));
                            lePaiement.Numero = rd.GetInt32(1);
                            lePaiement.IdModePaiement = rd.GetInt32(4);
                            lePaiement.Date = rd.GetDateTime(7);
                            lePaiement.Montant = rd.GetDecimal(8);
                            // Columns 9, 10, 14 and 15 are optional and are skipped when NULL,
                            // while columns 1, 4, 7, 8 and 11 to 13 must be non-null.
                            if (!rd.IsDBNull(9))
                                lePaiement.Escompte = rd.GetDecimal(9);
                            if (!rd.IsDBNull(10))
                                lePaiement.IdCheque = rd.GetInt32(10);
                            lePaiement.IdUsager = rd.GetInt32(11);
                            lePaiement.TypeDePaiement = (Transaction.Paiement.Type)rd.GetInt16(12);
                            lePaiement.IdPeriode = rd.GetInt32(13);
                            if (!rd.IsDBNull(14))
                                lePaiement.Description = rd.GetString(14);
                            if (!rd.IsDBNull(15))
                                lePaiement.ExchangeRate = rd.GetDecimal(15);
                        }

                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        // lePaiement is still null here when no uncancelled payment exists for the
                        // client.
                        return lePaiement;
                    }
                }

                /// <summary>
                /// Retourne la liste des clients avec licences Rensatix ou hébergement complet
                /// </summary>
                public List<Comptabilite.Client.ControleRensatixArchive> GetControleAvecLicences()
                {
                    using (var connexion = new Connexion(mustBeConnected: true))
                    {
                        var cmd = connexion.MySqlCommande;

                        // The join adds the client name as column 34. A row qualifies when either
                        // count is positive: licences_rensatix 0 with hebergement_complet 2 is
                        // included. A NULL in both columns excludes the row, because NULL > 0 is
                        // not true.
                        cmd.CommandText = "select ctrl.*, c.nom from client_s_controle_rensatix as ctrl join client_s as c on c.idclient = ctrl.idclient where ctrl.licences_rensatix > 0 or ctrl.hebergement_complet > 0;";
                        
                        cmd.Connection.Open();
                        var rd = cmd.ExecuteReader();
                        List<Comptabilite.Client.ControleRensatixArchive> controles = new();

                        while (rd.Read())
                        {
                            // Same positional mapping as GetControleRensatix; the extra column 34
                            // is the client name coming from the join, so ctrl.* must stay first
                            // in the select list.
                            Comptabilite.Client.ControleRensatixArchive controle = new Comptabilite.Client.ControleRensatixArchive(rd.GetInt32(0));
                            if (!rd.IsDBNull(1))
                                controle.AdresseIPRDP = rd.GetString(1);
                            if (!rd.IsDBNull(2))
                                controle.UsernameRDP = rd.GetString(2);
                            if (!rd.IsDBNull(3))
                                controle.PasswordRDP = rd.GetString(3);
                            if (!rd.IsDBNull(4))
                                controle.NomVPN = rd.GetString(4);
                            if (!rd.IsDBNull(5))
                                controle.AdresseIPVPN = rd.GetString(5);
                            if (!rd.IsDBNull(6))
                                controle.UsernameVPN = rd.GetString(6);
                            if (!rd.IsDBNull(7))
                                controle.PasswordVPN = rd.GetString(7);
                            if (!rd.IsDBNull(8))
                                controle.NumeroAnyDesk = rd.GetString(8);
                            if (!rd.IsDBNull(9))
                                controle.PasswordAnyDesk = rd.GetString(9);
                            if (!rd.IsDBNull(10))
                                controle.InstructionsConnexion = rd.GetString(10);
                            if (!rd.IsDBNull(11))
                                controle.LicencesRensatix = rd.GetInt16(11);
                            if (!rd.IsDBNull(12))
                                controle.LicencesMobile = rd.GetInt16(12);
                            controle.NePaiePlus = Convert.ToBoolean(rd.GetInt16(13));
                            controle.GestionRensatix = Convert.ToBoolean(rd.GetInt16(14));
                            controle.CRM = Convert.ToBoolean(rd.GetInt16(15));
                            controle.BoutiqueEnLigne = Convert.ToBoolean(rd.GetInt16(16));
                            controle.Comptabilite = Convert.ToBoolean(rd.GetInt16(17));
                            controle.ApplicationMobile = Convert.ToBoolean(rd.GetInt16(18));
                            controle.RegroupementClient = (Comptabilite.Client.ControleRensatixArchive.Regroupement)rd.GetInt16(19);
                            controle.EnvironnementClient = (Comptabilite.Client.ControleRensatixArchive.Environnement)rd.GetInt16(20);
                            controle.PlatformClient = (Comptabilite.Client.ControleRensatixArchive.Platform)rd.GetInt16(21);
                            if (!rd.IsDBNull(22))
                                controle.DemoInstalle = rd.GetDateTime(22);
                            if (!rd.IsDBNull(23))
                                controle.CompagnieInstalle = rd.GetDateTime(23);
                            if (!rd.IsDBNull(24))
                                controle.LancementOfficiel = rd.GetDateTime(24);
                            controle.EnsembleProduit = Convert.ToBoolean(rd.GetInt16(25));
                            if (!rd.IsDBNull(26))
                                controle.LicenceDatabaseCloud = rd.GetInt32(26);
                            if (!rd.IsDBNull(27))
                                controle.HebergementComplet = rd.GetInt32(27);
                            if (!rd.IsDBNull(28))
                                controle.HebergementWeb = rd.GetInt32(28);
                            if (!rd.IsDBNull(29))
                                controle.Storage = rd.GetInt32(29);
                            controle.CRMAbonnement = Convert.ToBoolean(rd.GetInt16(30));
                            controle.TypeClient = (Comptabilite.Client.ControleRensatixArchive.TypeDeClient)rd.GetInt16(31);
                            controle.CatalogueFournisseurDetaillant = Convert.ToBoolean(rd.GetInt16(32));
                            controle.CatalogueFournisseurDistributeur = Convert.ToBoolean(rd.GetInt16(33));
                            // The client name is read without a null check, so client_s.nom must
                            // be non-null for every matching client.
                            controle.NomClient = rd.GetString(34);

                            controles.Add(controle);
                        }

                        // No parameter was bound in this method, so there is nothing to clear.
                        cmd.Connection.Close();

                        return controles;
                    }
                }

                /// <summary>
                /// Retourne la liste des clients avec licences Rensatix ou hébergement complet dont le lancement officiel n'est pas encore passé
                /// </summary>
                public List<Comptabilite.Client.ControleRensatixArchive> GetControleEnAttenteDeLancement()
                {
                    using (var connexion = new Connexion(mustBeConnected: true))
                    {
                        var cmd = connexion.MySqlCommande;

                        // Same license filter as GetControleAvecLicences, limited to rows without
                        // a launch date or with one after today. date() drops the time, so a
                        // launch at 09:00 today equals curdate() and is excluded. isnull() returns
                        // 0 for dated rows and 1 for undated ones, so dated clients come first in
                        // ascending launch order, undated clients come last, and ties sort by
                        // client name.
                        cmd.CommandText = "select ctrl.*, c.nom from client_s_controle_rensatix as ctrl join client_s as c on c.idclient = ctrl.idclient where (ctrl.licences_rensatix > 0 or ctrl.hebergement_complet > 0) and (ctrl.lancement_officiel is null or date(ctrl.lancement_officiel) > curdate()) order by isnull(ctrl.lancement_officiel), ctrl.lancement_officiel, c.nom;";
                        
                        cmd.Connection.Open();
                        var rd = cmd.ExecuteReader();
                        List<Comptabilite.Client.ControleRensatixArchive> controles = new();

                        while (rd.Read())
                        {
                            // The mapping is identical to GetControleAvecLicences, with the joined
                            // client name again at position 34.
                            Comptabilite.Client.ControleRensatixArchive controle = new Comptabilite.Client.ControleRensatixArchive(rd.GetInt32(0));
                            if (!rd.IsDBNull(1))
                                controle.AdresseIPRDP = rd.GetString(1);
                            if (!rd.IsDBNull(2))
                                controle.UsernameRDP = rd.GetString(2);
                            if (!rd.IsDBNull(3))
                                controle.PasswordRDP = rd.GetString(3);
                            if (!rd.IsDBNull(4))
                                controle.NomVPN = rd.GetString(4);
                            if (!rd.IsDBNull(5))
                                controle.AdresseIPVPN = rd.GetString(5);
                            if (!rd.IsDBNull(6))
                                controle.UsernameVPN = rd.GetString(6);
                            if (!rd.IsDBNull(7))
                                controle.PasswordVPN = rd.GetString(7);
                            if (!rd.IsDBNull(8))
                                controle.NumeroAnyDesk = rd.GetString(8);
                            if (!rd.IsDBNull(9))
                                controle.PasswordAnyDesk = rd.GetString(9);
                            if (!rd.IsDBNull(10))
                                controle.InstructionsConnexion = rd.GetString(10);
                            if (!rd.IsDBNull(11))
                                controle.LicencesRensatix = rd.GetInt16(11);
                            if (!rd.IsDBNull(12))
                                controle.LicencesMobile = rd.GetInt16(12);
                            controle.NePaiePlus = Convert.ToBoolean(rd.GetInt16(13));
                            controle.GestionRensatix = Convert.ToBoolean(rd.GetInt16(14));
                            controle.CRM = Convert.ToBoolean(rd.GetInt16(15));
                            controle.BoutiqueEnLigne = Convert.ToBoolean(rd.GetInt16(16));
                            controle.Comptabilite = Convert.ToBoolean(rd.GetInt16(17));
                            controle.ApplicationMobile = Convert.ToBoolean(rd.GetInt16(18));
                            controle.RegroupementClient = (Comptabilite.Client.ControleRensatixArchive.Regroupement)rd.GetInt16(19);
                            controle.EnvironnementClient = (Comptabilite.Client.ControleRensatixArchive.Environnement)rd.GetInt16(20);
                            controle.PlatformClient = (Comptabilite.Client.ControleRensatixArchive.Platform)rd.GetInt16(21);
                            if (!rd.IsDBNull(22))
                                controle.DemoInstalle = rd.GetDateTime(22);
                            if (!rd.IsDBNull(23))
                                controle.CompagnieInstalle = rd.GetDateTime(23);
                            if (!rd.IsDBNull(24))
                                controle.LancementOfficiel = rd.GetDateTime(24);
                            controle.EnsembleProduit = Convert.ToBoolean(rd.GetInt16(25));
                            if (!rd.IsDBNull(26))
                                controle.LicenceDatabaseCloud = rd.GetInt32(26);
                            if (!rd.IsDBNull(27))
                                controle.HebergementComplet = rd.GetInt32(27);
                            if (!rd.IsDBNull(28))
                                controle.HebergementWeb = rd.GetInt32(28);
                            if (!rd.IsDBNull(29))
                                controle.Storage = rd.GetInt32(29);
                            controle.CRMAbonnement = Convert.ToBoolean(rd.GetInt16(30));
                            controle.TypeClient = (Comptabilite.Client.ControleRensatixArchive.TypeDeClient)rd.GetInt16(31);
                            controle.CatalogueFournisseurDetaillant = Convert.ToBoolean(rd.GetInt16(32));
                            controle.CatalogueFournisseurDistributeur = Convert.ToBoolean(rd.GetInt16(33));
                            controle.NomClient = rd.GetString(34);

                            controles.Add(controle);
                        }

                        // As in GetControleAvecLicences, no parameter was bound, so the collection
                        // is not cleared.
                        cmd.Connection.Close();

                        return controles;
                    }
                }
            }
        }
    }
}
