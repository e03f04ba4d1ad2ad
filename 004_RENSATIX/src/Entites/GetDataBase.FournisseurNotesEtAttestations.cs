/*
 * Reads supplier data from MySQL and maps each row into an object. The data covers notes and
 * reminders, tax exemptions, availability periods, product import settings, attestations, hourly
 * rates, delivery information and catalogue configuration. Every method follows the same sequence:
 * open a Connexion in a using block, take its MySqlCommande, add any typed parameters, set the SQL
 * text, open the connection, read with a MySqlDataReader, then close the connection and clear the
 * parameters before returning. Columns are read by position, so for the select * queries the
 * indexes used here depend on each table's column order. Methods returning one object give null
 * when no row matches, list methods give an empty list, and existence checks rely on HasRows.
 */
using MySqlConnector;
using static RENSATIX.Comptabilite.Fournisseur;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Fournisseur
        {
            #region Fournisseur (Note, Rappel)

            /// <summary>
            /// Méthode qui retourne la liste des notes d'un fournisseur.
            /// </summary>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <returns>Liste des notes da un fournisseur.</returns>
            public List<Note> GetLstNoteParIdFournisseur(int idFourn)
            {
                // The Connexion(true) constructor is used here; methods further down that accept
                // database and address pass those to the other constructor instead. The using
                // block disposes the connection even if a read throws.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    // The supplier id is bound as a typed Int32 parameter rather than concatenated
                    // into the SQL text.
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    // Because this is select *, every index read below depends on the column order
                    // of fournisseur_s_note; adding or reordering columns in that table shifts all
                    // the reads.
                    mySqlCommande.CommandText = "select * from fournisseur_s_note where idfournisseur = @idFourn;";

                    // The connection has to be open before ExecuteReader; the command reaches it
                    // through its Connection property.
                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<Note> lstNote = new List<Note>();
                    while (mySqlReader.Read())
                    {
                        // Columns 0 to 7 go positionally into the constructor, the last argument
                        // is passed as null, and the optional fields are set afterwards. Column 6
                        // is cast straight to Note.Type, which C# allows for any numeric value.
                        // Column 7 goes through Convert.ToBoolean, so 0 gives false and any other
                        // value, such as 1, gives true.
                        Note n = new Note(mySqlReader.GetInt32(0), mySqlReader.GetInt32(1), mySqlReader.GetInt32(2), mySqlReader.GetString(3), mySqlReader.GetString(4), mySqlReader.GetDateTime(5), (Note.Type)mySqlReader.GetInt16(6), Convert.ToBoolean(mySqlReader.GetInt16(7)), null);

                        // The reminder date is optional: when column 8 is NULL the property keeps
                        // whatever value the Note constructor gave it.
                        if (!mySqlReader.IsDBNull(8))
                            n.DateRappel = mySqlReader.GetDateTime(8);

                        // Column 9 is read without a null check, so this mapping expects a
                        // reminder user id on every row.
                        n.IdUsagerRappel = mySqlReader.GetInt32(9);

                        // The attachment is stored compressed; when present, its raw value is cast
                        // to byte[] and passed through Methodes.DeCompressByteArray before being
                        // kept on the note.
                        if (!mySqlReader.IsDBNull(10))
                            n.PieceJointe = Methodes.DeCompressByteArray((byte[])mySqlReader.GetValue(10));

                        lstNote.Add(n);
                    }

                    // After closing, the parameters are cleared, so the command taken from the
                    // connection no longer carries the @idFourn binding when the method returns.
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    // A supplier with no notes, or an unknown id, yields an empty list rather than
                    // null.
                    return lstNote;
                }
            }

            /// <summary>
            /// Méthode qui retourne la note visible dans la réception d'une facturation.
            /// </summary>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <returns>Note visible dans la réception d'une facture.</returns>
            public string GetNoteALaFacturation(int idFourn)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    // Only rows flagged afficher_facturation = 1 are selected, and only their text
                    // column is read, so no Note objects are built here.
                    mySqlCommande.CommandText = "select note from fournisseur_s_note where idfournisseur = @idFourn and afficher_facturation = 1;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    // Starting from string.Empty means a supplier with no visible note gets an
                    // empty string back, not null.
                    string note = string.Empty;
                    while (mySqlReader.Read())
                    {
                        // In each row's text, every pair of backslashes is collapsed to one (the
                        // C# literal "\\\\" is two backslash characters). The first non-blank text
                        // becomes the result and later rows are appended after a single space, so
                        // rows "Payer à 30 jours" and "Voir contrat" give "Payer à 30 jours Voir
                        // contrat". Because the test checks the accumulated text, a first row that
                        // is only whitespace is replaced by the next row rather than prefixed to
                        // it.
                        if (string.IsNullOrWhiteSpace(note))
                            note = mySqlReader.GetString(0).Replace("\\\\", "\\");
                        else
                            note += string.Format(" {0}", mySqlReader.GetString(0).Replace("\\\\", "\\"));
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    // The query has no ORDER BY, so the rows are concatenated in whatever order
                    // the server returns them.
                    return note;
                }
            }

            /// <summary>
            /// Méthode qui retourne la liste des notes des fournisseurs pour le script de déplacement vers le cloud.
            /// </summary>
            /// <returns>Liste des notes.</returns>
            public List<Note> GetLstNoteFournisseurPourScriptCloud()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    // The type filter is fixed at 1; callers cannot ask for another type through
                    // this method.
                    mySqlCommande.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;

                    // Only notes of that type whose piece_jointe column is NULL are returned.
                    mySqlCommande.CommandText = "select * from fournisseur_s_note where type = @type and piece_jointe is null;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<Note> lstNote = new List<Note>();
                    while (mySqlReader.Read())
                    {
                        // The row mapping is identical to GetLstNoteParIdFournisseur; any change
                        // to the columns of fournisseur_s_note has to be applied to both.
                        Note n = new Note(mySqlReader.GetInt32(0), mySqlReader.GetInt32(1), mySqlReader.GetInt32(2), mySqlReader.GetString(3), mySqlReader.GetString(4), mySqlReader.GetDateTime(5), (Note.Type)mySqlReader.GetInt16(6), Convert.ToBoolean(mySqlReader.GetInt16(7)), null);

                        if (!mySqlReader.IsDBNull(8))
                            n.DateRappel = mySqlReader.GetDateTime(8);

                        n.IdUsagerRappel = mySqlReader.GetInt32(9);

                        if (!mySqlReader.IsDBNull(10))
                            n.PieceJointe = Methodes.DeCompressByteArray((byte[])mySqlReader.GetValue(10));

                        lstNote.Add(n);
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return lstNote;
                }
            }

            #endregion Fournisseur (Note, Rappel)

            #region Exemption de taxes

            /// <summary>
            /// Méthode qui retourne si l'exemption existe.
            /// </summary>
            /// <param name="idTaxe">Id de la taxe.</param>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <returns>Retourne si l'exemption existe.</returns>
            public bool ExemptionExist(int idTaxe, int idFourn)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idTaxe", MySqlDbType.Int32).Value = idTaxe;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    // Only the key column is selected, because the answer depends solely on
                    // whether a row exists.
                    mySqlCommande.CommandText = "select idtaxe from fournisseur_s_exemption where idtaxe = @idTaxe and idfournisseur = @idFourn;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    // HasRows is true as soon as the query returns at least one row, so no Read
                    // call is needed, and duplicate rows for the same tax and supplier still give
                    // true.
                    bool exist = mySqlReader.HasRows;

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// Méthode qui retourne la liste des exemptions d'un fournisseur.
            /// </summary>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <returns>Liste des exemptions du fournisseur.</returns>
            public List<Exemption> GetLstExemptionParFournisseur(int idFourn)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    // Each exemption is joined to its tax in taxe_s and to that tax's currency in
                    // devise, so the inner joins drop an exemption whose tax or currency row is
                    // missing. The last column is built in SQL as the ISO code followed by the
                    // symbol in parentheses; for example, CAD and $ give "CAD ($)".
                    mySqlCommande.CommandText = "select ex.idtaxe, ex.idfournisseur, tx.abbreviation, tx.description, tx.taux, concat(d.iso_code, ' (', d.symbol, ')') from fournisseur_s_exemption as ex join taxe_s as tx on tx.idtaxe = ex.idtaxe join devise as d on d.iddevise = tx.iddevise where idfournisseur = @idFourn;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<Exemption> lstExemption = new List<Exemption>();
                    // The columns map in select order: tax id, supplier id, abbreviation,
                    // description, rate read as decimal, and the formatted currency label.
                    while (mySqlReader.Read())
                        lstExemption.Add(new Exemption(mySqlReader.GetInt32(0), mySqlReader.GetInt32(1), mySqlReader.GetString(2), mySqlReader.GetString(3), mySqlReader.GetDecimal(4), mySqlReader.GetString(5)));

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return lstExemption;
                }
            }

            #endregion Exemption de taxes

            #region Fournisseur (Disponibilité, Import, Attestation et CTS)

            //-----------------------------------------
            //
            //           SERVICES
            //
            //-----------------------------------------

            /// <summary>
            /// Méthode qui retourne la liste des disponibilité d'un fournisseur.
            /// </summary>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <returns>Liste des disponibilité du fournisseur.</returns>
            public List<Disponibilite> GetLstDisponibiliteParFournisseur(int idFourn)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    // Rows are sorted by end date, latest first, so the most recent availability
                    // period heads the returned list.
                    mySqlCommande.CommandText = "SELECT * FROM disponibilite WHERE IdFournisseurService = @idFourn order by datefin desc;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<Disponibilite> lstDispo = new List<Disponibilite>();
                    // Columns 0 to 5 map positionally: columns 1 and 2 are read as DateTime, and
                    // column 5 becomes a boolean, with 0 giving false and any other value true.
                    while (mySqlReader.Read())
                        lstDispo.Add(new Disponibilite(mySqlReader.GetInt32(0), mySqlReader.GetDateTime(1), mySqlReader.GetDateTime(2), mySqlReader.GetString(3), mySqlReader.GetInt32(4), Convert.ToBoolean(mySqlReader.GetInt16(5))));

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return lstDispo;
                }
            }

            //-----------------------------------------
            //
            //          FOURNISSEUR
            //
            //-----------------------------------------

            /// <summary>
            /// Méthode qui retourne la liste des paramètre d'importation de produit d'un fournisseur.
            /// </summary>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <returns>Liste des paramètre d'importation de produit.</returns>
            public List<ImportProduit> GetLstParametreImportationParFourn(int idFourn)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    mySqlCommande.CommandText = "select * from import_produit where idfournisseur = @idFourn;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<ImportProduit> lstImportProd = new List<ImportProduit>();
                    while (mySqlReader.Read())
                    {
                        // Only the first two columns go to the constructor; the three float values
                        // in columns 2 to 4 are assigned afterwards to EscCout, EscSuppCout and
                        // MargePrix.
                        ImportProduit ip = new ImportProduit(mySqlReader.GetInt32(0), mySqlReader.GetInt32(1));
                        ip.EscCout = mySqlReader.GetFloat(2);
                        ip.EscSuppCout = mySqlReader.GetFloat(3);
                        ip.MargePrix = mySqlReader.GetFloat(4);

                        lstImportProd.Add(ip);
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return lstImportProd;
                }
            }
            #region DrataRa

            /// <summary>
            /// Méthode qui retourne le fournisseur DrataRa
            /// </summary>
            /// <returns>DrataRa</returns>
            public DrataRa GetDrataRaFournisseur()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;

                    // There is no filter and no ordering; limit 1 takes a single row of
                    // fournisseur_s_dratara, and only its first column is used.
                    mySqlCommande.CommandText = "select * from fournisseur_s_dratara limit 1;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    // This stays null when the table is empty, so callers must handle a null
                    // result.
                    DrataRa benjamin = null;
                    // The code uses if rather than while, so at most one object is built.
                    if (mySqlReader.Read())
                    {
                        benjamin = new DrataRa(mySqlReader.GetInt32(0));
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return benjamin;
                }
            }

            #endregion DrataRa

            /// <summary>
            /// Méthode qui retourne la liste des attestations d'un fournisseur.
            /// </summary>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <returns>Liste des attestations du fournisseur.</returns>
            public List<Attestation> GetLstAttestationsParFournisseur(int idFourn)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    // Sorting by attestation id descending puts higher ids first in the list.
                    mySqlCommande.CommandText = "select * from fournisseur_s_attestation where idfournisseur = @idFourn order by idfournisseur_attestation desc;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<Attestation> lstAttestations = new List<Attestation>();
                    while (mySqlReader.Read())
                    {
                        // The two ids go to the constructor, and the other columns are assigned as
                        // properties. The received and due dates in columns 2 and 3 are required,
                        // while the validation date, the note and the PieceJointe string in
                        // columns 4, 5 and 7 are set only when not NULL.
                        Attestation attestation = new Attestation(mySqlReader.GetInt32(0), mySqlReader.GetInt32(1));
                        attestation.DateRecu = mySqlReader.GetDateTime(2);
                        attestation.DateEcheance = mySqlReader.GetDateTime(3);
                        if (!mySqlReader.IsDBNull(4))
                            attestation.DateValidation = mySqlReader.GetDateTime(4);
                        if (!mySqlReader.IsDBNull(5))
                            attestation.Note = mySqlReader.GetString(5);
                        // Column 6 is cast straight to Attestation.Statut with no range check.
                        // Column 9 becomes RappelTraiter, with 0 as false and any other value as
                        // true.
                        attestation.StatutAttestation = (Attestation.Statut)mySqlReader.GetInt16(6);
                        if (!mySqlReader.IsDBNull(7))
                            attestation.PieceJointe = mySqlReader.GetString(7);
                        attestation.IdUsagerRappel = mySqlReader.GetInt32(8);
                        attestation.RappelTraiter = Convert.ToBoolean(mySqlReader.GetInt16(9));
                        // Column 11 holds compressed bytes; when present, they are decompressed
                        // into FichierPieceJointe.
                        if (!mySqlReader.IsDBNull(11))
                            attestation.FichierPieceJointe = Methodes.DeCompressByteArray((byte[])mySqlReader.GetValue(11));

                        lstAttestations.Add(attestation);
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return lstAttestations;
                }
            }

            /// <summary>
            /// Méthode qui retourne la liste des attenstations des fournisseurs pour le script de déplacement vers le cloud.
            /// </summary>
            /// <returns>Liste des attenstations.</returns>
            public List<Attestation> GetLstAttestationsPourScriptCloud()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;

                    // Selects attestations that have a piece_jointe value but no
                    // fichier_piece_jointe content.
                    mySqlCommande.CommandText = "select * from fournisseur_s_attestation where piece_jointe is not null and fichier_piece_jointe is null;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<Attestation> lstAttestations = new List<Attestation>();
                    while (mySqlReader.Read())
                    {
                        // The mapping is identical to GetLstAttestationsParFournisseur; both have
                        // to change together if the columns of fournisseur_s_attestation change.
                        Attestation attestation = new Attestation(mySqlReader.GetInt32(0), mySqlReader.GetInt32(1));
                        attestation.DateRecu = mySqlReader.GetDateTime(2);
                        attestation.DateEcheance = mySqlReader.GetDateTime(3);
                        if (!mySqlReader.IsDBNull(4))
                            attestation.DateValidation = mySqlReader.GetDateTime(4);
                        if (!mySqlReader.IsDBNull(5))
                            attestation.Note = mySqlReader.GetString(5);
                        attestation.StatutAttestation = (Attestation.Statut)mySqlReader.GetInt16(6);
                        if (!mySqlReader.IsDBNull(7))
                            attestation.PieceJointe = mySqlReader.GetString(7);
                        attestation.IdUsagerRappel = mySqlReader.GetInt32(8);
                        attestation.RappelTraiter = Convert.ToBoolean(mySqlReader.GetInt16(9));
                        if (!mySqlReader.IsDBNull(11))
                            attestation.FichierPieceJointe = Methodes.DeCompressByteArray((byte[])mySqlReader.GetValue(11));

                        lstAttestations.Add(attestation);
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return lstAttestations;
                }
            }

            /// <summary>
            /// Méthode qui retourne la liste des taux horaire.
            /// </summary>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <returns>Liste des taux horaire.</returns>
            public List<RENSATIX.Comptabilite.Fournisseur.TauxHoraire> GetLstTauxHoraireParFournisseur(int idFourn, string database = null, string address = null)
            {
                // Unlike the earlier methods, this one builds the connection from the optional
                // database and address arguments, both null by default.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    mySqlCommande.CommandText = "select * from fournisseur_s_taux_horaire where idfournisseur = @idFourn;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<RENSATIX.Comptabilite.Fournisseur.TauxHoraire> lst = new List<RENSATIX.Comptabilite.Fournisseur.TauxHoraire>();
                    while (mySqlReader.Read())
                    {
                        // Columns 0 and 1 are the two ids given to the constructor; column 2 is
                        // the description and column 3 the rate, read as decimal.
                        RENSATIX.Comptabilite.Fournisseur.TauxHoraire tauh = new RENSATIX.Comptabilite.Fournisseur.TauxHoraire(mySqlReader.GetInt32(0), mySqlReader.GetInt32(1));
                        tauh.Description = mySqlReader.GetString(2);
                        tauh.Taux = mySqlReader.GetDecimal(3);
                        lst.Add(tauh);
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Returns the hourly rates of all suppliers, with the same column mapping and the same
            /// optional database and address as GetLstTauxHoraireParFournisseur.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur.TauxHoraire> GetLstTauxHoraire(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;

                    // No WHERE clause, so the list grows with the whole table.
                    mySqlCommande.CommandText = "select * from fournisseur_s_taux_horaire;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    List<RENSATIX.Comptabilite.Fournisseur.TauxHoraire> lst = new List<RENSATIX.Comptabilite.Fournisseur.TauxHoraire>();
                    while (mySqlReader.Read())
                    {
                        RENSATIX.Comptabilite.Fournisseur.TauxHoraire tauh = new RENSATIX.Comptabilite.Fournisseur.TauxHoraire(mySqlReader.GetInt32(0), mySqlReader.GetInt32(1));
                        tauh.Description = mySqlReader.GetString(2);
                        tauh.Taux = mySqlReader.GetDecimal(3);
                        lst.Add(tauh);
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Retourne si un taux horaire existe.
            /// </summary>
            /// <param name="idFourn">Id du fournisseur.</param>
            /// <param name="description">Description du taux horaire.</param>
            /// <returns>Si un taux horaire existe.</returns>
            public bool TauxHoraireExist(int idFourn, string description)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    mySqlCommande.Parameters.Add("@Descrip", MySqlDbType.String).Value = description;

                    // A match needs both the supplier id and that exact description; the method
                    // only reports whether such a rate exists.
                    mySqlCommande.CommandText = "select idfournisseur_taux_horaire from fournisseur_s_taux_horaire where idfournisseur = @idFourn and description = @descrip;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    // HasRows answers the question without reading any row, so the selected id is
                    // never used.
                    bool exist = mySqlReader.HasRows;

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// Méthode qui retourne la dispo d'un fs a une date donnée.
            /// </summary>
            /// <param name="idFs">Id du FS.</param>
            /// <param name="date">Date</param>
            /// <returns>Retourne la dispo</returns>
            public Disponibilite GetDispoParFsEtDate(int idFs, DateTime date)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                    // date.Date drops the time of day before binding, and the SQL applies date()
                    // to both sides, so only calendar days are compared.
                    mySqlCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                    // Both bounds are inclusive: a date falling on the same day as datedebut or
                    // datefin matches. If several periods cover the day, limit 1 keeps only one of
                    // them.
                    mySqlCommande.CommandText = "SELECT * FROM disponibilite WHERE IdFournisseurService=@idFs and date(@date) >= date(datedebut) and date(@date) <= date(datefin) limit 1;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    // A null result means no availability period for this id covers that day.
                    Disponibilite dispo = null;
                    if (mySqlReader.Read())
                    {
                        // The same positional mapping as GetLstDisponibiliteParFournisseur,
                        // applied to the single row found.
                        dispo = new Disponibilite(mySqlReader.GetInt32(0), mySqlReader.GetDateTime(1), mySqlReader.GetDateTime(2), mySqlReader.GetString(3), mySqlReader.GetInt32(4), Convert.ToBoolean(mySqlReader.GetInt16(5)));
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return dispo;
                }
            }

            /// <summary>
            /// Méthode qui retourne si une dispo non-disponible a l'horaire bloqué.
            /// </summary>
            /// <param name="idFs">Id du FS.</param>
            /// <param name="date">Date du jour.</param>
            /// <returns>True si l'horaire est bloqué.</returns>
            public bool EstNonDisponibleEtHoraireBloque(int idFs, DateTime date, string database = null, string address = null)
            {
                // Like the hourly-rate methods, this one takes the optional database and address
                // for its connection.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                    mySqlCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                    // Uses the same inclusive day-range test as GetDispoParFsEtDate, limited to
                    // periods with bloquer_horaire = 1.
                    mySqlCommande.CommandText = "SELECT * FROM disponibilite WHERE IdFournisseurService=@idFs and date(@date) >= date(datedebut) and date(@date) <= date(datefin) and bloquer_horaire = 1 limit 1;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    // True when at least one blocking period covers the day; false when none does,
                    // or when the covering periods do not block.
                    bool blocker = mySqlReader.HasRows;

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return blocker;
                }
            }

            #endregion Fournisseur (Disponibilité, Import, Attestation et CTS)

            #region Information de livraison

            /// <summary>
            /// Méthode qui retourne l'information de livraison d'un fournisseur.
            /// </summary>
            /// <param name="idfournisseur">Id du fournisseur.</param>
            /// <returns>Information de livraison d'un fournisseur.</returns>
            public FournisseurLivraison GetFournisseurLivraisonParIdFournisseur(int idfournisseur, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idfournisseur;

                    // Only the first matching row is used; the method returns null when the
                    // supplier has no delivery record.
                    mySqlCommande.CommandText = "select * from fournisseur_s_livraison where idfournisseur = @idFourn;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    FournisseurLivraison fournisseurLivraison = null;
                    if (mySqlReader.Read())
                    {
                        // Column 0 is the id and column 1 becomes a boolean, with 0 giving false
                        // and any other value true.
                        fournisseurLivraison = new FournisseurLivraison(mySqlReader.GetInt32(0), Convert.ToBoolean(mySqlReader.GetInt16(1)));
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return fournisseurLivraison;
                }
            }
            #endregion Information de livraison

            #region Configuration du catalogue

            /// <summary>
            /// Méthode qui retourne la configuration d'un catalogue fournisseur.
            /// </summary>
            /// <param name="idfournisseur">Id du fournisseur.</param>
            /// <returns>Configuration d'un catalogue.</returns>
            public CatalogueFournisseur GetConfigurationCatalogueFournisseur(int idfournisseur, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = idfournisseur;

                    mySqlCommande.CommandText = "select * from fournisseur_s_catalogue where idfournisseur = @idfournisseur;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader mySqlReader = mySqlCommande.ExecuteReader();

                    CatalogueFournisseur catalogueF = null;
                    if (mySqlReader.Read())
                    {
                        // Columns 4 to 7 may be NULL; each one is replaced by string.Empty, so the
                        // constructor always receives non-null strings for them.
                        string idTableau = (!mySqlReader.IsDBNull(4) ? mySqlReader.GetString(4) : string.Empty);
                        string lienSql = (!mySqlReader.IsDBNull(5) ? mySqlReader.GetString(5) : string.Empty);
                        string addSql = (!mySqlReader.IsDBNull(6) ? mySqlReader.GetString(6) : string.Empty);
                        // This is named database2 because database is already the method's
                        // parameter. It holds the value read from column 7 and does not affect the
                        // connection used here.
                        string database2 = (!mySqlReader.IsDBNull(7) ? mySqlReader.GetString(7) : string.Empty);

                        // Columns 0, 1 and 3 are read without null checks, and column 2 is cast to
                        // CatalogueFournisseur.FournisseurType.
                        catalogueF = new CatalogueFournisseur(mySqlReader.GetInt32(0), mySqlReader.GetString(1), (CatalogueFournisseur.FournisseurType)mySqlReader.GetInt16(2), mySqlReader.GetString(3), idTableau, lienSql, addSql, database2);
                    }

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    // The result is null when the supplier has no row in fournisseur_s_catalogue.
                    return catalogueF;
                }
            }

            #endregion Configuration du catalogue
        }
    }
}
