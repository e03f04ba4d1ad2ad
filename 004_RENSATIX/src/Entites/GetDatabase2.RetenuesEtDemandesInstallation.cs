/*
 * Reads billing data from MySQL through a MySqlCommand supplied by the caller: transaction rows,
 * contractual holdback rows and installation requests, each mapped by column position into entity
 * objects. Every method sets the parameters and CommandText on the shared command, executes a
 * reader, disposes it and then clears the parameters, so the caller can pass the same command from
 * one call to the next. With "select *", the column indexes follow the table's physical column
 * order, so adding or reordering columns shifts every mapping below. Nullable columns are tested
 * with IsDBNull before they are read; columns read without that test throw if they hold NULL.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns every transaction whose type is one of the two values bound below (2 or 5)
            /// and whose date falls on or after January 1 of the year ten years before the current
            /// one.
            /// </summary>
            public List<Entites.Transaction> GetLstBonsDeVenteDesDixDernieresAnnees(MySqlCommand commande)
            {
                // The cutoff keeps only the year. On any day of year Y, min lands in year Y-10 and
                // the next line moves it to January 1 of that year, so the window covers up to
                // eleven calendar years.
                DateTime min = DateTime.Now.AddYears(-10);
                commande.Parameters.Add("@min", MySqlDbType.Date).Value = new DateTime(min.Year, 1, 1).Date;
                commande.Parameters.Add("@bv", MySqlDbType.Int16).Value = 2;
                commande.Parameters.Add("@ann", DbType.Int16).Value = 5;

                // date() drops the time part of date_transaction, so a transaction at any hour on
                // the cutoff day still matches the >= test.
                commande.CommandText = "select * from transactions where date(date_transaction) >= @min and (type_transaction = @bv or type_transaction = @ann);";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Entites.Transaction> lst = new List<Entites.Transaction>();
                while (reader.Read())
                {
                    // The constructor takes columns 0 to 3, then 5, 6 and 7. Column 4 is skipped
                    // here because it can be NULL, and it is assigned just after only when
                    // present. Column 6 is cast directly to the enum, so any stored value becomes
                    // an enum value even if no named member matches it.
                    Entites.Transaction t = new Entites.Transaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(5), (Entites.Transaction.TypeDeTransaction)reader.GetInt16(6), reader.GetDateTime(7));
                    if (!reader.IsDBNull(4)) t.IdTypeVente = reader.GetInt32(4);
                    if (!reader.IsDBNull(8)) t.DateRequise = reader.GetDateTime(8);
                    if (!reader.IsDBNull(9)) t.StrFacture = reader.GetString(9);
                    if (!reader.IsDBNull(10)) t.ExpedieA1 = reader.GetString(10);
                    if (!reader.IsDBNull(11)) t.ExpedieA2 = reader.GetString(11);
                    if (!reader.IsDBNull(12)) t.ExpedieA3 = reader.GetString(12);
                    if (!reader.IsDBNull(13)) t.ExpedieA4 = reader.GetString(13);
                    if (!reader.IsDBNull(14)) t.ExpediePar = reader.GetString(14);
                    if (!reader.IsDBNull(15)) t.CommandeClient = reader.GetString(15);
                    // These flag columns are read as Int16 and converted, so any nonzero value
                    // becomes true and 0 becomes false.
                    if (!reader.IsDBNull(16)) t.CueilletteImprime = Convert.ToBoolean(reader.GetInt16(16));
                    if (!reader.IsDBNull(17)) t.TransportGere = Convert.ToBoolean(reader.GetInt16(17));
                    if (!reader.IsDBNull(18)) t.ProfitSurTransport = Convert.ToBoolean(reader.GetInt16(18));
                    if (!reader.IsDBNull(19)) t.IdProjetContracteur = reader.GetInt32(19);
                    if (!reader.IsDBNull(20)) t.NbrePorte = reader.GetInt32(20);
                    if (!reader.IsDBNull(21)) t.IdCommandeEnLigne = reader.GetInt64(21);
                    // Columns 22, 24, 28 and 29 are read without a null test, so a NULL in any of
                    // them throws and aborts the whole list.
                    t.IdRecevable = reader.GetInt32(22);
                    if (!reader.IsDBNull(23)) t.IdTermePaiement = reader.GetInt32(23);
                    t.IdTaxeGroupe = reader.GetInt32(24);
                    if (!reader.IsDBNull(25)) t.IdDivision = reader.GetInt32(25);
                    if (!reader.IsDBNull(26)) t.Avisera = Convert.ToBoolean(reader.GetInt16(26));
                    if (!reader.IsDBNull(27)) t.NumeroAutorisationTelnoTor = reader.GetString(27);
                    t.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);
                    t.CommandeConfirme = reader.GetBoolean(29);
                    if (!reader.IsDBNull(30)) t.IdUsagerNotifRedirection = reader.GetInt32(30);
                    if (!reader.IsDBNull(31)) t.IdReferenceClient = reader.GetInt32(31);
                    // Column 32 is never read, so that field keeps the default the constructor
                    // gives it.
                    if (!reader.IsDBNull(33)) t.IdEntiteImporte = reader.GetInt32(33);
                    if (!reader.IsDBNull(34)) t.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);
                    lst.Add(t);
                }
                // The reader must be disposed before the command runs again, because the
                // connection allows only one open reader at a time.
                reader.Dispose();

                // Clearing the parameters lets the next method add "@id" or "@min" again without a
                // duplicate-name error.
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Loads the entire transactions table into memory with the same column mapping as the
            /// filtered query above. The cost and the result size grow with the table.
            /// </summary>
            public List<Entites.Transaction> GetLstTransactions(MySqlCommand commande)
            {
                commande.CommandText = "select * from transactions;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Entites.Transaction> lst = new List<Entites.Transaction>();
                while (reader.Read())
                {
                    Entites.Transaction t = new Entites.Transaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(5), (Entites.Transaction.TypeDeTransaction)reader.GetInt16(6), reader.GetDateTime(7));
                    if (!reader.IsDBNull(4)) t.IdTypeVente = reader.GetInt32(4);
                    if (!reader.IsDBNull(8)) t.DateRequise = reader.GetDateTime(8);
                    if (!reader.IsDBNull(9)) t.StrFacture = reader.GetString(9);
                    if (!reader.IsDBNull(10)) t.ExpedieA1 = reader.GetString(10);
                    if (!reader.IsDBNull(11)) t.ExpedieA2 = reader.GetString(11);
                    if (!reader.IsDBNull(12)) t.ExpedieA3 = reader.GetString(12);
                    if (!reader.IsDBNull(13)) t.ExpedieA4 = reader.GetString(13);
                    if (!reader.IsDBNull(14)) t.ExpediePar = reader.GetString(14);
                    if (!reader.IsDBNull(15)) t.CommandeClient = reader.GetString(15);
                    if (!reader.IsDBNull(16)) t.CueilletteImprime = Convert.ToBoolean(reader.GetInt16(16));
                    if (!reader.IsDBNull(17)) t.TransportGere = Convert.ToBoolean(reader.GetInt16(17));
                    if (!reader.IsDBNull(18)) t.ProfitSurTransport = Convert.ToBoolean(reader.GetInt16(18));
                    if (!reader.IsDBNull(19)) t.IdProjetContracteur = reader.GetInt32(19);
                    if (!reader.IsDBNull(20)) t.NbrePorte = reader.GetInt32(20);
                    if (!reader.IsDBNull(21)) t.IdCommandeEnLigne = reader.GetInt64(21);
                    t.IdRecevable = reader.GetInt32(22);
                    if (!reader.IsDBNull(23)) t.IdTermePaiement = reader.GetInt32(23);
                    t.IdTaxeGroupe = reader.GetInt32(24);
                    if (!reader.IsDBNull(25)) t.IdDivision = reader.GetInt32(25);
                    if (!reader.IsDBNull(26)) t.Avisera = Convert.ToBoolean(reader.GetInt16(26));
                    if (!reader.IsDBNull(27)) t.NumeroAutorisationTelnoTor = reader.GetString(27);
                    t.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);
                    t.CommandeConfirme = reader.GetBoolean(29);
                    if (!reader.IsDBNull(30)) t.IdUsagerNotifRedirection = reader.GetInt32(30);
                    if (!reader.IsDBNull(31)) t.IdReferenceClient = reader.GetInt32(31);
                    if (!reader.IsDBNull(33)) t.IdEntiteImporte = reader.GetInt32(33);
                    if (!reader.IsDBNull(34)) t.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);
                    lst.Add(t);
                }
                reader.Dispose();

                // No parameter was added here, so this only removes parameters already on the
                // command when it was passed in.
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Returns true when at least one holdback row names this invoice as its original
            /// invoice. Only HasRows is checked, and no row is read.
            /// </summary>
            public bool RetenueAppliquerSurFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = idFacture;
                commande.CommandText = "select idlignetransaction from transactions_retenue_contractuelle where idfacture_original = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool b = reader.HasRows;
                // The reader is disposed before the command is reused.
                reader.Dispose();

                commande.Parameters.Clear();
                return b;
            }

            /// <summary>
            /// Returns true when any invoice of the given transaction is the original invoice of a
            /// holdback. The transaction filter sits in the join condition, so the inner join
            /// leaves only holdbacks tied to that transaction's invoices.
            /// </summary>
            public bool RetenueAppliquerSurTransaction(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = idTransac;
                commande.CommandText = "select r.idlignetransaction from transactions_retenue_contractuelle as r join transactions_facture as f on f.idtransactions_facture = r.idfacture_original and f.idtransaction = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool b = reader.HasRows;
                reader.Dispose();

                commande.Parameters.Clear();
                return b;
            }

            /// <summary>
            /// Finds the holdback for a line ID, keeping only rows whose invoice, joined on
            /// r.idfacture and not on idfacture_original, has invoice type 2. Returns null when
            /// nothing matches and only the first row when several do.
            /// </summary>
            public Entites.Transaction.RetenueContractuelle GetRetenueContractuelleForfaitaire(MySqlCommand commande, int idDetailForfaitaire)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = idDetailForfaitaire;
                commande.Parameters.Add("@type", DbType.Int16).Value = 2;
                commande.CommandText = "select r.* from transactions_retenue_contractuelle as r join transactions_facture as f on f.idtransactions_facture = r.idfacture and f.type = @type where r.idlignetransaction = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                Entites.Transaction.RetenueContractuelle retenue = null;
                if (reader.Read())
                {
                    // Columns 0 and 1 go to the constructor. Unlike the lookup by invoice below,
                    // this mapping stops at column 6, so the two line-ID fields read there from
                    // columns 7 and 8 keep their defaults here.
                    retenue = new Entites.Transaction.RetenueContractuelle(reader.GetInt32(0), reader.GetInt32(1));
                    retenue.IdLigneTransaction = reader.GetInt32(2);
                    retenue.RetenuePourcentage = reader.GetDecimal(3);
                    retenue.RetenueMontant = reader.GetDecimal(4);
                    retenue.RetenueFacturer = Convert.ToBoolean(reader.GetInt16(5));
                    if (!reader.IsDBNull(6)) retenue.IdFactureRetenueFacturer = reader.GetInt32(6);
                }
                reader.Dispose();

                commande.Parameters.Clear();
                return retenue;
            }

            /// <summary>
            /// Returns the holdback whose original invoice is idFacture. It returns null when there
            /// is none and only the first row if several match, with no ordering defined.
            /// </summary>
            public Entites.Transaction.RetenueContractuelle GetRetenueContractuelleParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = idFacture;
                commande.CommandText = "select * from transactions_retenue_contractuelle where idfacture_original = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                Entites.Transaction.RetenueContractuelle retenue = null;
                if (reader.Read())
                {
                    retenue = new Entites.Transaction.RetenueContractuelle(reader.GetInt32(0), reader.GetInt32(1));
                    retenue.IdLigneTransaction = reader.GetInt32(2);
                    retenue.RetenuePourcentage = reader.GetDecimal(3);
                    retenue.RetenueMontant = reader.GetDecimal(4);
                    retenue.RetenueFacturer = Convert.ToBoolean(reader.GetInt16(5));
                    if (!reader.IsDBNull(6)) retenue.IdFactureRetenueFacturer = reader.GetInt32(6);
                    // Columns 7 and 8 are optional line IDs and stay unset when NULL.
                    if (!reader.IsDBNull(7)) retenue.IdLigneTransactionRetenueFacturer = reader.GetInt32(7);
                    if (!reader.IsDBNull(8)) retenue.IdLigneTransactionRetenueRenverser = reader.GetInt32(8);
                }
                reader.Dispose();

                commande.Parameters.Clear();
                return retenue;
            }

            /// <summary>
            /// Loads one installation request by its primary key, or returns null when no row
            /// matches.
            /// </summary>
            public Entites.Transaction.DemandeInstallation GetDemandeInstallationParIdDemande(MySqlCommand commande, int iddemande)
            {
                commande.Parameters.Add("@iddemande", MySqlDbType.Int32).Value = iddemande;
                commande.CommandText = "select * from transactions_demande_installation where iddemande_installation = @iddemande;";
                MySqlDataReader dr = commande.ExecuteReader();
                Entites.Transaction.DemandeInstallation demande = null;
                if (dr.Read())
                {
                    // The constructor arguments follow columns 0 to 16 in order. Null or false is
                    // passed for the nullable columns 5, 6, 10 and 12 to 15, which the lines below
                    // fill only when they hold a value. Column 16 is read directly as a boolean
                    // and throws if NULL.
                    demande = new Entites.Transaction.DemandeInstallation(dr.GetInt32(0), dr.GetString(1), dr.GetInt32(2), dr.GetDateTime(3), dr.GetDateTime(4), null, false, (Entites.Transaction.DemandeInstallation.Statut)dr.GetInt16(7), dr.GetInt32(8), dr.GetDateTime(9), null, dr.GetInt32(11), null, null, null, null, dr.GetBoolean(16));
                    if (!dr.IsDBNull(5)) demande.Commentaire = dr.GetString(5);
                    if (!dr.IsDBNull(6)) demande.DemandeModifie = Convert.ToBoolean(dr.GetInt16(6));
                    if (!dr.IsDBNull(10)) demande.IdHoraire = dr.GetInt32(10);
                    if (!dr.IsDBNull(12)) demande.CommentaireFournisseur = dr.GetString(12);
                    if (!dr.IsDBNull(13)) demande.DateEnvoye = dr.GetDateTime(13);
                    if (!dr.IsDBNull(14)) demande.DateAccepteRefus = dr.GetDateTime(14);
                    if (!dr.IsDBNull(15)) demande.IdCommandePoseur = dr.GetInt32(15);
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return demande;

            }

            /// <summary>
            /// Same mapping as the lookup by ID, keyed on the request number. If several rows share
            /// that number, only the first one returned by the server is used.
            /// </summary>
            public Entites.Transaction.DemandeInstallation GetDemandeInstallationParNumero(MySqlCommand commande, string numero)
            {
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero;
                commande.CommandText = "select * from transactions_demande_installation where numero = @numero;";
                MySqlDataReader dr = commande.ExecuteReader();
                Entites.Transaction.DemandeInstallation demande = null;
                if (dr.Read())
                {
                    demande = new Entites.Transaction.DemandeInstallation(dr.GetInt32(0), dr.GetString(1), dr.GetInt32(2), dr.GetDateTime(3), dr.GetDateTime(4), null, false, (Entites.Transaction.DemandeInstallation.Statut)dr.GetInt16(7), dr.GetInt32(8), dr.GetDateTime(9), null, dr.GetInt32(11), null, null, null, null, dr.GetBoolean(16));
                    if (!dr.IsDBNull(5)) demande.Commentaire = dr.GetString(5);
                    if (!dr.IsDBNull(6)) demande.DemandeModifie = Convert.ToBoolean(dr.GetInt16(6));
                    if (!dr.IsDBNull(10)) demande.IdHoraire = dr.GetInt32(10);
                    if (!dr.IsDBNull(12)) demande.CommentaireFournisseur = dr.GetString(12);
                    if (!dr.IsDBNull(13)) demande.DateEnvoye = dr.GetDateTime(13);
                    if (!dr.IsDBNull(14)) demande.DateAccepteRefus = dr.GetDateTime(14);
                    if (!dr.IsDBNull(15)) demande.IdCommandePoseur = dr.GetInt32(15);
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return demande;
            }

            /// <summary>
            /// Builds the next request number for a transaction from the request with the highest
            /// ID. If there is none, or its number is NULL, the result is reference + "-1", so
            /// reference 1234 gives "1234-1". Otherwise the integer after the hyphen is
            /// incremented, so "1234-3" becomes "1234-4". The prefix comes from the stored number,
            /// not from reference.
            /// </summary>
            public string GetProchainNumeroDemandeInstallation(MySqlCommand commande, int idTransaction, int reference)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.CommandText = "select numero from transactions_demande_installation where idtransaction = @idTransac order by iddemande_installation desc limit 1;";
                MySqlDataReader dr = commande.ExecuteReader();
                string numero;
                // The short-circuit matters: IsDBNull is tested only when Read found a row.
                if (!dr.Read() || dr.IsDBNull(0))
                    numero = reference + "-1";
                else
                {
                    numero = dr.GetString(0);
                    // The stored number must contain a hyphen followed only by an integer. The
                    // prefix is the text before the first hyphen, and Convert.ToInt32 parses all
                    // the text after it.
                    int indexTiret = numero.IndexOf("-");
                    int nombre = Convert.ToInt32(numero.Substring(indexTiret + 1));
                    nombre++;
                    // Remove cuts off the hyphen and the old suffix and keeps the prefix, so the
                    // new count can be appended.
                    numero = numero.Remove(indexTiret);
                    numero = numero + "-" + nombre;
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return numero;
            }

            /// <summary>
            /// Lists the installation requests of a transaction together with the supplier's name.
            /// The inner join leaves out any request whose supplier has no row in fournisseur_s.
            /// ifnull picks the display name and falls back to the plain name when the display name
            /// is NULL.
            /// </summary>
            public List<Entites.Transaction.DemandeInstallation> GetLstDemandeInstallationParIdTransaction(MySqlCommand commande, int idtransaction, bool isAnglais)
            {
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                // The supplier name is appended after tdi.*, so it lands at index 17 only while
                // transactions_demande_installation has exactly 17 columns.
                commande.CommandText = "select tdi.*, ifnull(f.nom_affichage,f.nom) from transactions_demande_installation as tdi join fournisseur_s as f on f.idfournisseur = tdi.idfournisseur where tdi.idtransaction = @idtransaction;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Entites.Transaction.DemandeInstallation> lst = new List<Entites.Transaction.DemandeInstallation>();
                while (dr.Read())
                {
                    Entites.Transaction.DemandeInstallation demande = new Entites.Transaction.DemandeInstallation(dr.GetInt32(0), dr.GetString(1), dr.GetInt32(2), dr.GetDateTime(3), dr.GetDateTime(4), null, false, (Entites.Transaction.DemandeInstallation.Statut)dr.GetInt16(7), dr.GetInt32(8), dr.GetDateTime(9), null, dr.GetInt32(11), null, null, null, null, dr.GetBoolean(16));
                    if (!dr.IsDBNull(5)) demande.Commentaire = dr.GetString(5);
                    if (!dr.IsDBNull(6)) demande.DemandeModifie = Convert.ToBoolean(dr.GetInt16(6));
                    if (!dr.IsDBNull(10)) demande.IdHoraire = dr.GetInt32(10);
                    if (!dr.IsDBNull(12)) demande.CommentaireFournisseur = dr.GetString(12);
                    if (!dr.IsDBNull(13)) demande.DateEnvoye = dr.GetDateTime(13);
                    if (!dr.IsDBNull(14)) demande.DateAccepteRefus = dr.GetDateTime(14);
                    if (!dr.IsDBNull(15)) demande.IdCommandePoseur = dr.GetInt32(15);
                    // Read without a null test, so a supplier whose two name columns are both NULL
                    // makes this line throw.
                    demande.NomFournisseur = dr.GetString(17);
                    // The status text is chosen by the language flag and stored upper-cased. The
                    // stored numeric status in StatutDemande is left unchanged.
                    demande.StatutStr = Entites.Transaction.DemandeInstallation.StatutToString(demande.StatutDemande, isAnglais).ToUpper();
                    lst.Add(demande);

                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }
    }
}
