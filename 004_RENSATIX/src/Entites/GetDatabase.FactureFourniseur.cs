/*
 * Reads and deletes supplier-invoice data in MySQL for the FactureFournisseur part of GetDatabase.
 * Each method opens its own Connexion and takes that object's MySqlCommande. It binds any
 * parameter, opens the connection and runs one SQL text, then closes the connection and clears the
 * parameters before the using block disposes the Connexion. The read methods map
 * fournisseur_s_facture rows by column position into Comptabilite.Fournisseur.FactureFournisseur
 * objects, so they all depend on the table's column order. Neighbour lookups return the row just
 * before or after a given numero, or null, while the delete methods remove one invoice's GL or
 * detail rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {

        public partial class FactureFournisseur
        {

            /// <summary>
            /// Finds the invoice whose numero sorts just below factureEnCours: the filter keeps
            /// smaller numbers, the descending order puts the nearest one first, and limit 1 keeps
            /// only that one. For example, with numeros 100, 101 and 102 and factureEnCours 101,
            /// the row 100 is returned. With factureEnCours 100 no row matches and the method
            /// returns null. The value is bound as a string, so the comparison follows MySQL's
            /// rules for comparing numero with a string value.
            /// </summary>
            public Comptabilite.Fournisseur.FactureFournisseur GetPrecedenteFacture(string factureEnCours)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    // The invoice number travels as a parameter rather than being pasted into the
                    // SQL text, so quotes inside it cannot alter the statement.
                    command.Parameters.Add("@encours", MySqlDbType.String).Value = factureEnCours;

                    // select * ties every ordinal read below to the physical column order of
                    // fournisseur_s_facture; adding or reordering a column shifts every index that
                    // follows it.
                    command.CommandText = "select * from fournisseur_s_facture where numero < @encours order by numero desc limit 1;";

                    // ExecuteReader needs an open connection, so the open has to come before it.
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();

                    // Stays null when the query returns no row, which is what the caller receives
                    // when there is no earlier invoice.
                    Comptabilite.Fournisseur.FactureFournisseur fact = null;

                    if (reader.Read())
                    {
                        // Columns 0 and 1 feed the constructor. Unguarded reads such as GetInt32,
                        // GetDecimal and GetDateTime throw if their column is NULL. Columns
                        // wrapped in IsDBNull are optional, and when they are NULL the property
                        // keeps the value it had after construction.
                        fact = new Comptabilite.Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));
                        fact.IdFournisseur = reader.GetInt32(2);
                        fact.IdPayeA = reader.GetInt32(3);
                        fact.IdPayable = reader.GetInt32(4);
                        fact.IdPeriode = reader.GetInt32(5);
                        if (!reader.IsDBNull(6)) fact.IdTermePaiement = reader.GetInt32(6);
                        if (!reader.IsDBNull(7)) fact.IdTaxeGroupe = reader.GetInt32(7);
                        fact.IdCompteAchat = reader.GetInt32(8);
                        fact.Date = reader.GetDateTime(9);
                        fact.SousTotal = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) fact.Transport = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) fact.FraisRetour = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13)) fact.Escompte = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14)) fact.Taxe1 = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15)) fact.Taxe2 = reader.GetDecimal(15);
                        if (!reader.IsDBNull(16)) fact.LibelleTaxe1 = reader.GetString(16);
                        if (!reader.IsDBNull(17)) fact.LibelleTaxe2 = reader.GetString(17);
                        if (!reader.IsDBNull(18)) fact.Commentaire = reader.GetString(18);
                        // These flags are stored as small integers; Convert.ToBoolean turns any
                        // nonzero value into true, so 1 and 2 both give true and only 0 gives
                        // false.
                        fact.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                        fact.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                        if (!reader.IsDBNull(21)) fact.ExchangeRate = reader.GetDecimal(21);
                        // The cast from short to the Type enum does not check the value; a stored
                        // number with no matching member still becomes a Type holding that number.
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                        if (!reader.IsDBNull(23)) fact.IdRequisition = reader.GetInt32(23);
                        if (!reader.IsDBNull(24)) fact.IdAppelService = reader.GetInt32(24);

                        // Ordinal 25 is not read, so that column never reaches the object; the
                        // reads resume at 26.
                        fact.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                        fact.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                        fact.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                        fact.IdSuccursale = reader.GetInt32(29);
                        fact.IdDevise = reader.GetInt32(30);
                        if (!reader.IsDBNull(31)) fact.RetenueContractuelle = reader.GetDecimal(31);
                    }
                    // Closing and clearing happen only on the normal path. If the query or a
                    // mapping step throws, these lines are skipped and only the disposal of conn
                    // at the end of the using block runs.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();

                    return fact;
                }
            }

            /// <summary>
            /// Mirror of GetPrecedenteFacture: it keeps numeros greater than factureEnCours, sorted
            /// ascending so the nearest larger one comes first, with limit 1. With numeros 100, 101
            /// and 102 and factureEnCours 101, it returns 102; with 102, it returns null.
            /// </summary>
            public Comptabilite.Fournisseur.FactureFournisseur GetSuivanteFacture(string factureEnCours)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    command.Parameters.Add("@encours", MySqlDbType.String).Value = factureEnCours;

                    command.CommandText = "select * from fournisseur_s_facture where numero > @encours order by numero limit 1;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Fournisseur.FactureFournisseur fact = null;

                    if (reader.Read())
                    {
                        // Same ordinal-to-property mapping as in GetPrecedenteFacture, including
                        // the skipped column 25 and the exceptions on NULL in unguarded columns; a
                        // change to the table's columns has to be repeated in every copy of this
                        // block.
                        fact = new Comptabilite.Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));
                        fact.IdFournisseur = reader.GetInt32(2);
                        fact.IdPayeA = reader.GetInt32(3);
                        fact.IdPayable = reader.GetInt32(4);
                        fact.IdPeriode = reader.GetInt32(5);
                        if (!reader.IsDBNull(6)) fact.IdTermePaiement = reader.GetInt32(6);
                        if (!reader.IsDBNull(7)) fact.IdTaxeGroupe = reader.GetInt32(7);
                        fact.IdCompteAchat = reader.GetInt32(8);
                        fact.Date = reader.GetDateTime(9);
                        fact.SousTotal = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) fact.Transport = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) fact.FraisRetour = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13)) fact.Escompte = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14)) fact.Taxe1 = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15)) fact.Taxe2 = reader.GetDecimal(15);
                        if (!reader.IsDBNull(16)) fact.LibelleTaxe1 = reader.GetString(16);
                        if (!reader.IsDBNull(17)) fact.LibelleTaxe2 = reader.GetString(17);
                        if (!reader.IsDBNull(18)) fact.Commentaire = reader.GetString(18);
                        fact.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                        fact.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                        if (!reader.IsDBNull(21)) fact.ExchangeRate = reader.GetDecimal(21);
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                        if (!reader.IsDBNull(23)) fact.IdRequisition = reader.GetInt32(23);
                        if (!reader.IsDBNull(24)) fact.IdAppelService = reader.GetInt32(24);

                        fact.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                        fact.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                        fact.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                        fact.IdSuccursale = reader.GetInt32(29);
                        fact.IdDevise = reader.GetInt32(30);
                        if (!reader.IsDBNull(31)) fact.RetenueContractuelle = reader.GetDecimal(31);
                    }
                    // As in GetPrecedenteFacture, these cleanup lines run only when nothing above
                    // has thrown.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();

                    return fact;
                }
            }

            /// <summary>
            /// Permet de récupérer une écriture comptable
            /// </summary>
            /// <param name="idFact"></param>
            /// <returns></returns>
            public Comptabilite.Fournisseur.FactureFournisseur.GL GetFactureGL(int idFact)
            {
                // Only the first row the reader returns is mapped, even when several GL rows share
                // this idfacture, and with no order by the server decides which row comes first.
                // When the invoice has no GL row, gl stays null and null is returned.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    command.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                    command.CommandText = "select * from fournisseur_s_facture_gl where idfacture = @idFact;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Fournisseur.FactureFournisseur.GL gl = null;

                    if (reader.Read())
                    {
                        // Columns 0 to 4 go to the GL constructor in table order, and the small
                        // integer in column 5 is cast to DebitCredit without any check that it
                        // names a defined member.
                        gl = new Comptabilite.Fournisseur.FactureFournisseur.GL(reader.GetInt32(0), reader.GetInt32(1),
                            reader.GetInt32(2), reader.GetInt32(3), reader.GetDecimal(4), (Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(5));

                        // The foreign-currency amount is optional; a NULL leaves the property as
                        // the GL constructor set it.
                        if (!reader.IsDBNull(6)) gl.MontantDeviseEtrangere = reader.GetDecimal(6);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();

                    return gl;
                }
            }


            /// <summary>
            /// Permet de récupérer une liste de facture fournisseur
            /// </summary>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacture()
            {
                // Loads every row of fournisseur_s_facture with no filter and no order, so the
                // list follows whatever order the server returns. An empty table gives an empty
                // list, not null. Each row goes through the same mapping as GetPrecedenteFacture,
                // so one row with NULL in an unguarded column makes the whole load throw.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    command.CommandText = "select * from fournisseur_s_facture;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();

                    List<Comptabilite.Fournisseur.FactureFournisseur> factures = new List<Comptabilite.Fournisseur.FactureFournisseur>();

                    while (reader.Read())
                    {
                        Comptabilite.Fournisseur.FactureFournisseur fact = new Comptabilite.Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));
                        fact.IdFournisseur = reader.GetInt32(2);
                        fact.IdPayeA = reader.GetInt32(3);
                        fact.IdPayable = reader.GetInt32(4);
                        fact.IdPeriode = reader.GetInt32(5);
                        if (!reader.IsDBNull(6)) fact.IdTermePaiement = reader.GetInt32(6);
                        if (!reader.IsDBNull(7)) fact.IdTaxeGroupe = reader.GetInt32(7);
                        fact.IdCompteAchat = reader.GetInt32(8);
                        fact.Date = reader.GetDateTime(9);
                        fact.SousTotal = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) fact.Transport = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) fact.FraisRetour = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13)) fact.Escompte = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14)) fact.Taxe1 = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15)) fact.Taxe2 = reader.GetDecimal(15);
                        if (!reader.IsDBNull(16)) fact.LibelleTaxe1 = reader.GetString(16);
                        if (!reader.IsDBNull(17)) fact.LibelleTaxe2 = reader.GetString(17);
                        if (!reader.IsDBNull(18)) fact.Commentaire = reader.GetString(18);
                        fact.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                        fact.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                        if (!reader.IsDBNull(21)) fact.ExchangeRate = reader.GetDecimal(21);
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                        if (!reader.IsDBNull(23)) fact.IdRequisition = reader.GetInt32(23);
                        if (!reader.IsDBNull(24)) fact.IdAppelService = reader.GetInt32(24);

                        fact.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                        fact.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                        fact.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                        fact.IdSuccursale = reader.GetInt32(29);
                        fact.IdDevise = reader.GetInt32(30);
                        if (!reader.IsDBNull(31)) fact.RetenueContractuelle = reader.GetDecimal(31);

                        // The object is added only after all its columns are read, so a throw
                        // mid-row never leaves a half-filled invoice in the list that is returned.
                        factures.Add(fact);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();

                    return factures;
                }
            }

            /// <summary>
            /// Permet de récupérer une liste de facture fournisseur
            /// </summary>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturePourMigrationTotaux()
            {
                // Selects invoices already marked inscrit_gl = 1 that have a sous_total but a NULL
                // transport, escompte, taxe1, taxe2 and both tax labels. frais_retour and
                // commentaire are not in the filter and may hold either a value or NULL. When no
                // row matches, an empty list is returned.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    command.CommandText = "SELECT * FROM fournisseur_s_facture where " +
                        "sous_total is not null and " +
                        "transport is null and " +
                        "escompte is null and " +
                        "taxe1 is null and " +
                        "taxe2 is null and " +
                        "libelle_taxe1 is null and " +
                        "libelle_taxe2 is null and " +
                        "inscrit_gl = 1;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();

                    List<Comptabilite.Fournisseur.FactureFournisseur> factures = new List<Comptabilite.Fournisseur.FactureFournisseur>();

                    while (reader.Read())
                    {
                        // Same positional mapping as in GetLstFacture; only the rows selected
                        // differ.
                        Comptabilite.Fournisseur.FactureFournisseur fact = new Comptabilite.Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));
                        fact.IdFournisseur = reader.GetInt32(2);
                        fact.IdPayeA = reader.GetInt32(3);
                        fact.IdPayable = reader.GetInt32(4);
                        fact.IdPeriode = reader.GetInt32(5);
                        if (!reader.IsDBNull(6)) fact.IdTermePaiement = reader.GetInt32(6);
                        if (!reader.IsDBNull(7)) fact.IdTaxeGroupe = reader.GetInt32(7);
                        fact.IdCompteAchat = reader.GetInt32(8);
                        fact.Date = reader.GetDateTime(9);
                        fact.SousTotal = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) fact.Transport = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) fact.FraisRetour = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13)) fact.Escompte = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14)) fact.Taxe1 = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15)) fact.Taxe2 = reader.GetDecimal(15);
                        if (!reader.IsDBNull(16)) fact.LibelleTaxe1 = reader.GetString(16);
                        if (!reader.IsDBNull(17)) fact.LibelleTaxe2 = reader.GetString(17);
                        if (!reader.IsDBNull(18)) fact.Commentaire = reader.GetString(18);
                        fact.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                        fact.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                        if (!reader.IsDBNull(21)) fact.ExchangeRate = reader.GetDecimal(21);
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                        if (!reader.IsDBNull(23)) fact.IdRequisition = reader.GetInt32(23);
                        if (!reader.IsDBNull(24)) fact.IdAppelService = reader.GetInt32(24);

                        fact.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                        fact.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                        fact.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                        fact.IdSuccursale = reader.GetInt32(29);
                        fact.IdDevise = reader.GetInt32(30);
                        if (!reader.IsDBNull(31)) fact.RetenueContractuelle = reader.GetDecimal(31);

                        factures.Add(fact);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();

                    return factures;
                }
            }


            /// <summary>
            /// Permet d'effacer les GL lié à une facture
            /// </summary>
            /// <param name="idFact"></param>
            public void DeleteFactureGL(int idFact)
            {
                // Removes every GL row whose idfacture is idFact in one statement. An invoice
                // without GL rows makes it a no-op, and the invoice row itself in
                // fournisseur_s_facture is left in place.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    command.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                    command.CommandText = "delete from fournisseur_s_facture_gl where idfacture = @idFact;";

                    command.Connection.Open();
                    // ExecuteNonQuery is used because the statement returns no rows; its
                    // affected-row count is ignored.
                    command.ExecuteNonQuery();
                    command.Connection.Close();

                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Permet d'effacter les détails d'une facture
            /// </summary>
            /// <param name="idFact"></param>
            public void DeleteFactureDetail(int idFact)
            {
                // The command text holds three statements that share @idFact. The first resets
                // transfere to 0 on the reception_loc rows linked to this invoice's details. The
                // second deletes the commande_poseur_paye rows whose idpaiement_poseur equals one
                // of those detail ids, and the third deletes the detail rows. The order is
                // required: the first two find their rows through a join on
                // fournisseur_s_facture_detail, so deleting the details first would leave them
                // nothing to match.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;

                    command.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                    // dtl.idfacture = @idFact sits inside each join condition, so only this
                    // invoice's details drive the update and the first delete; details of other
                    // invoices do not take part.
                    command.CommandText = "update reception_loc as loc join fournisseur_s_facture_detail as dtl on dtl.idreception_loc = loc.idreception_loc and dtl.idfacture = @idFact set loc.transfere = 0; delete paye from commande_poseur_paye as paye join fournisseur_s_facture_detail as dtl on dtl.idfacture_detail = paye.idpaiement_poseur and dtl.idfacture = @idFact; delete from fournisseur_s_facture_detail where idfacture = @idFact;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    // As in the read methods, the close and the clearing run only when
                    // ExecuteNonQuery did not throw.
                    command.Parameters.Clear();
                }
            }
        }
    }
}
