/*
 * Looks up suppliers in the fournisseur_s table over MySQL and turns rows into
 * Comptabilite.Fournisseur objects. Three lookups (by name or sort key, by email, by schedule
 * colour) return the first matching row or null. A fourth returns every supplier, or only the
 * active ones, sorted by name. Each method follows the same sequence: create a Connexion for the
 * given database and address, bind any parameter on its command, run a select *, copy columns by
 * position, then close the connection and clear the command's parameters. Because columns are read
 * by ordinal, all four methods depend on fournisseur_s keeping the same column order.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Class Fournisseur
        /// </summary>
        public partial class Fournisseur
        {
            /// <summary>
            /// GetFournisseurParNom
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetFournisseurParNom(string nom, string database = null, string address = null)
            {
                // The database and address arguments default to null and are passed to Connexion
                // unchanged. The using block disposes the Connexion once the return value has been
                // produced.
                using (var conn = new Connexion(database, address))
                {
                    // The command comes from the Connexion, and the connection opened below is the
                    // one attached to this command.
                    var commande = conn.MySqlCommande;
                    // The name is bound as a typed string parameter rather than joined into the
                    // SQL text. A null nom binds NULL, and a SQL comparison with NULL is never
                    // true, so no row matches and the method returns null.
                    commande.Parameters.Add(new MySqlParameter("@nom", MySqlDbType.String)).Value = nom;
                    // The same @nom value is tested against two columns, so passing a supplier's
                    // sort key finds it as well as passing its name. The query has no order by and
                    // only one row is read, so when several suppliers share a name or key, which
                    // one comes back depends on the server.
                    commande.CommandText = "select * from fournisseur_s where nom = @nom or cle_tri = @nom;";

                    // The parameter and command text are set before the connection opens, so
                    // ExecuteReader runs the completed query on an open connection.
                    commande.Connection.Open();

                    //ExecuteNonQuery pour les commandes sans retour de donnee
                    //ExecuteReader pour les commandes avec retour de donnee
                    var reader = commande.ExecuteReader();

                    // Stays null when no row matches, which is how callers learn that no supplier
                    // was found.
                    Comptabilite.Fournisseur fournisseur = null;
                    // A single Read takes the first row only, and any further matching rows are
                    // ignored.
                    if (reader.Read())
                    {
                        // Columns 0 and 1 go to the constructor. With select *, every read is by
                        // position, so the table's column order is a contract shared by this
                        // method and the three other mappers in this file.
                        fournisseur = new Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                        // Columns 2 to 7 are read with no null check, so these columns are
                        // expected to be non-null. A NULL there makes the typed getter throw
                        // instead of leaving the property unset.
                        fournisseur.Nom = reader.GetString(2);

                        fournisseur.Adresse = reader.GetString(3);
                        fournisseur.Ville = reader.GetString(4);
                        fournisseur.IdPays = reader.GetInt32(5);
                        fournisseur.IdProvince = reader.GetInt32(6);
                        fournisseur.CodePostal = reader.GetString(7);
                        // Optional columns are guarded with IsDBNull. A NULL leaves the property
                        // at whatever value the Fournisseur constructor gave it, instead of
                        // failing.
                        if (!reader.IsDBNull(8)) fournisseur.CleTri = reader.GetString(8);
                        if (!reader.IsDBNull(9)) fournisseur.Courriel = reader.GetString(9);
                        if (!reader.IsDBNull(10)) fournisseur.SiteWeb = reader.GetString(10);

                        // The stored small integer is cast straight to the enum without a range
                        // check. A number with no matching enum member still produces an enum
                        // value rather than an error.
                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16(12);
                        // Convert.ToBoolean on a short turns 0 into false and any other value into
                        // true. For example, a stored 1 or 2 both give an active supplier.
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(13));
                        if (!reader.IsDBNull(14)) fournisseur.IdTaxeGroupe = reader.GetInt32(14);
                        if (!reader.IsDBNull(15)) fournisseur.IdTermePaiement = reader.GetInt32(15);
                        // Read as a 16-bit integer with no null check. This column must therefore
                        // never be NULL and must hold a value that fits in a short.
                        fournisseur.IdPayable = reader.GetInt16(16);
                        if (!reader.IsDBNull(17)) fournisseur.IdModePaiement = reader.GetInt32(17);
                        if (!reader.IsDBNull(18)) fournisseur.IdCompteAchat = reader.GetInt32(18);
                        if (!reader.IsDBNull(19)) fournisseur.IdPayeA = reader.GetInt32(19);
                        if (!reader.IsDBNull(20)) fournisseur.NumeroTPS = reader.GetString(20);
                        if (!reader.IsDBNull(21)) fournisseur.NumeroTVQ = reader.GetString(21);
                        if (!reader.IsDBNull(22)) fournisseur.LimiteAchat = reader.GetDecimal(22);
                        // Same 0/non-zero rule as Actif: 0 leaves DesactiverCourrielAutomatique
                        // false, and any non-zero value sets it to true.
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                        if (!reader.IsDBNull(24)) fournisseur.IdTypeFournisseurService = reader.GetInt32(24);
                        if (!reader.IsDBNull(25)) fournisseur.IdModeLivraison = reader.GetInt32(25);
                        if (!reader.IsDBNull(26)) fournisseur.IdVehicule = reader.GetInt32(26);
                        // This enum column may be NULL and is checked before the cast, so a NULL
                        // leaves the identification type at its default. A stored number is cast
                        // without a range check, like the other enums.
                        if (!reader.IsDBNull(27)) fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16(27);
                        if (!reader.IsDBNull(28)) fournisseur.NumeroIdentification = reader.GetString(28);
                        if (!reader.IsDBNull(29)) fournisseur.NumeroRBQ = reader.GetString(29);
                        if (!reader.IsDBNull(30)) fournisseur.NumeroCCQ = reader.GetString(30);
                        if (!reader.IsDBNull(31)) fournisseur.NumeroNEQ = reader.GetString(31);
                        if (!reader.IsDBNull(32)) fournisseur.Escompte = reader.GetDecimal(32);
                        if (!reader.IsDBNull(33)) fournisseur.InstitutionDD = reader.GetString(33);
                        if (!reader.IsDBNull(34)) fournisseur.SuccursaleDD = reader.GetString(34);
                        if (!reader.IsDBNull(35)) fournisseur.CompteDD = reader.GetString(35);
                        if (!reader.IsDBNull(36)) fournisseur.EscompteCoutImport = reader.GetDecimal(36);
                        if (!reader.IsDBNull(37)) fournisseur.MargePrixImport = reader.GetDecimal(37);
                        if (!reader.IsDBNull(38)) fournisseur.NomAffichage = reader.GetString(38);
                        if (!reader.IsDBNull(39)) fournisseur.Commentaire = reader.GetString(39);
                        // Columns 40 and 41 are required again. The schedule type is cast from a
                        // short and the currency id is read as a 32-bit integer, both without a
                        // null check, so a NULL in either throws.
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);
                        fournisseur.IdDevise = reader.GetInt32(41);
                        if (!reader.IsDBNull(42)) fournisseur.CouleurHoraire = reader.GetString(42);
                    }

                    // The connection is closed here, and the using block still disposes the
                    // Connexion wrapper when the method returns.
                    commande.Connection.Close();
                    // Clearing removes @nom from the command obtained through conn.MySqlCommande,
                    // so no parameter from this call stays on it.
                    commande.Parameters.Clear();

                    // Returns null when no row matched; otherwise returns a supplier filled from
                    // columns 0 to 42.
                    return fournisseur;
                }
            }

            /// <summary>
            /// GetFournisseurParCourriel
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetFournisseurParCourriel(string courriel, string database = null, string address = null)
            {
                using (var conn = new Connexion(database, address))
                {
                    var commande = conn.MySqlCommande;
                    // A null courriel binds NULL, which never equals any row. The method then
                    // returns null rather than finding suppliers that have no email.
                    commande.Parameters.Add(new MySqlParameter("@courriel", MySqlDbType.String)).Value = courriel;
                    // Equality only, with no order by and a single Read. If several suppliers
                    // share the address, the first row the server returns wins.
                    commande.CommandText = "select * from fournisseur_s where courriel = @courriel;";

                    commande.Connection.Open();

                    //ExecuteNonQuery pour les commandes sans retour de donnee
                    //ExecuteReader pour les commandes avec retour de donnee
                    var reader = commande.ExecuteReader();

                    Comptabilite.Fournisseur fournisseur = null;
                    // The mapping below matches GetFournisseurParNom column for column, so a
                    // change in the table layout must be repeated here.
                    if (reader.Read())
                    {
                        fournisseur = new Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                        fournisseur.Nom = reader.GetString(2);

                        fournisseur.Adresse = reader.GetString(3);
                        fournisseur.Ville = reader.GetString(4);
                        fournisseur.IdPays = reader.GetInt32(5);
                        fournisseur.IdProvince = reader.GetInt32(6);
                        fournisseur.CodePostal = reader.GetString(7);
                        if (!reader.IsDBNull(8)) fournisseur.CleTri = reader.GetString(8);
                        if (!reader.IsDBNull(9)) fournisseur.Courriel = reader.GetString(9);
                        if (!reader.IsDBNull(10)) fournisseur.SiteWeb = reader.GetString(10);

                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16(12);
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(13));
                        if (!reader.IsDBNull(14)) fournisseur.IdTaxeGroupe = reader.GetInt32(14);
                        if (!reader.IsDBNull(15)) fournisseur.IdTermePaiement = reader.GetInt32(15);
                        fournisseur.IdPayable = reader.GetInt16(16);
                        if (!reader.IsDBNull(17)) fournisseur.IdModePaiement = reader.GetInt32(17);
                        if (!reader.IsDBNull(18)) fournisseur.IdCompteAchat = reader.GetInt32(18);
                        if (!reader.IsDBNull(19)) fournisseur.IdPayeA = reader.GetInt32(19);
                        if (!reader.IsDBNull(20)) fournisseur.NumeroTPS = reader.GetString(20);
                        if (!reader.IsDBNull(21)) fournisseur.NumeroTVQ = reader.GetString(21);
                        if (!reader.IsDBNull(22)) fournisseur.LimiteAchat = reader.GetDecimal(22);
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                        if (!reader.IsDBNull(24)) fournisseur.IdTypeFournisseurService = reader.GetInt32(24);
                        if (!reader.IsDBNull(25)) fournisseur.IdModeLivraison = reader.GetInt32(25);
                        if (!reader.IsDBNull(26)) fournisseur.IdVehicule = reader.GetInt32(26);
                        if (!reader.IsDBNull(27)) fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16(27);
                        if (!reader.IsDBNull(28)) fournisseur.NumeroIdentification = reader.GetString(28);
                        if (!reader.IsDBNull(29)) fournisseur.NumeroRBQ = reader.GetString(29);
                        if (!reader.IsDBNull(30)) fournisseur.NumeroCCQ = reader.GetString(30);
                        if (!reader.IsDBNull(31)) fournisseur.NumeroNEQ = reader.GetString(31);
                        if (!reader.IsDBNull(32)) fournisseur.Escompte = reader.GetDecimal(32);
                        if (!reader.IsDBNull(33)) fournisseur.InstitutionDD = reader.GetString(33);
                        if (!reader.IsDBNull(34)) fournisseur.SuccursaleDD = reader.GetString(34);
                        if (!reader.IsDBNull(35)) fournisseur.CompteDD = reader.GetString(35);
                        if (!reader.IsDBNull(36)) fournisseur.EscompteCoutImport = reader.GetDecimal(36);
                        if (!reader.IsDBNull(37)) fournisseur.MargePrixImport = reader.GetDecimal(37);
                        if (!reader.IsDBNull(38)) fournisseur.NomAffichage = reader.GetString(38);
                        if (!reader.IsDBNull(39)) fournisseur.Commentaire = reader.GetString(39);
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);
                        fournisseur.IdDevise = reader.GetInt32(41);
                        if (!reader.IsDBNull(42)) fournisseur.CouleurHoraire = reader.GetString(42);
                    }

                    commande.Connection.Close();
                    // Removes @courriel from the command before the Connexion is disposed.
                    commande.Parameters.Clear();

                    // Null when no supplier has this email.
                    return fournisseur;
                }
            }

            /// <summary>
            /// GetFournisseurParCouleurHoraire
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetFournisseurParCouleurHoraire(string couleur, string database = null, string address = null)
            {
                using (var conn = new Connexion(database, address))
                {
                    var commande = conn.MySqlCommande;
                    // The colour is compared by the database, so whether case or trailing spaces
                    // matter follows the MySQL collation of the couleur_horaire column.
                    commande.Parameters.Add(new MySqlParameter("@couleur", MySqlDbType.String)).Value = couleur;
                    // Only the first row is read, so the lookup treats a colour as identifying one
                    // supplier. With duplicate colours, the result depends on the server's row
                    // order.
                    commande.CommandText = "select * from fournisseur_s where couleur_horaire = @couleur;";

                    commande.Connection.Open();

                    //ExecuteNonQuery pour les commandes sans retour de donnee
                    //ExecuteReader pour les commandes avec retour de donnee
                    var reader = commande.ExecuteReader();

                    Comptabilite.Fournisseur fournisseur = null;
                    // Uses the same ordinal mapping as the two lookups above, so all three stay in
                    // step with the table's column order.
                    if (reader.Read())
                    {
                        fournisseur = new Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                        fournisseur.Nom = reader.GetString(2);

                        fournisseur.Adresse = reader.GetString(3);
                        fournisseur.Ville = reader.GetString(4);
                        fournisseur.IdPays = reader.GetInt32(5);
                        fournisseur.IdProvince = reader.GetInt32(6);
                        fournisseur.CodePostal = reader.GetString(7);
                        if (!reader.IsDBNull(8)) fournisseur.CleTri = reader.GetString(8);
                        if (!reader.IsDBNull(9)) fournisseur.Courriel = reader.GetString(9);
                        if (!reader.IsDBNull(10)) fournisseur.SiteWeb = reader.GetString(10);

                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16(12);
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(13));
                        if (!reader.IsDBNull(14)) fournisseur.IdTaxeGroupe = reader.GetInt32(14);
                        if (!reader.IsDBNull(15)) fournisseur.IdTermePaiement = reader.GetInt32(15);
                        fournisseur.IdPayable = reader.GetInt16(16);
                        if (!reader.IsDBNull(17)) fournisseur.IdModePaiement = reader.GetInt32(17);
                        if (!reader.IsDBNull(18)) fournisseur.IdCompteAchat = reader.GetInt32(18);
                        if (!reader.IsDBNull(19)) fournisseur.IdPayeA = reader.GetInt32(19);
                        if (!reader.IsDBNull(20)) fournisseur.NumeroTPS = reader.GetString(20);
                        if (!reader.IsDBNull(21)) fournisseur.NumeroTVQ = reader.GetString(21);
                        if (!reader.IsDBNull(22)) fournisseur.LimiteAchat = reader.GetDecimal(22);
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                        if (!reader.IsDBNull(24)) fournisseur.IdTypeFournisseurService = reader.GetInt32(24);
                        if (!reader.IsDBNull(25)) fournisseur.IdModeLivraison = reader.GetInt32(25);
                        if (!reader.IsDBNull(26)) fournisseur.IdVehicule = reader.GetInt32(26);
                        if (!reader.IsDBNull(27)) fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16(27);
                        if (!reader.IsDBNull(28)) fournisseur.NumeroIdentification = reader.GetString(28);
                        if (!reader.IsDBNull(29)) fournisseur.NumeroRBQ = reader.GetString(29);
                        if (!reader.IsDBNull(30)) fournisseur.NumeroCCQ = reader.GetString(30);
                        if (!reader.IsDBNull(31)) fournisseur.NumeroNEQ = reader.GetString(31);
                        if (!reader.IsDBNull(32)) fournisseur.Escompte = reader.GetDecimal(32);
                        if (!reader.IsDBNull(33)) fournisseur.InstitutionDD = reader.GetString(33);
                        if (!reader.IsDBNull(34)) fournisseur.SuccursaleDD = reader.GetString(34);
                        if (!reader.IsDBNull(35)) fournisseur.CompteDD = reader.GetString(35);
                        if (!reader.IsDBNull(36)) fournisseur.EscompteCoutImport = reader.GetDecimal(36);
                        if (!reader.IsDBNull(37)) fournisseur.MargePrixImport = reader.GetDecimal(37);
                        if (!reader.IsDBNull(38)) fournisseur.NomAffichage = reader.GetString(38);
                        if (!reader.IsDBNull(39)) fournisseur.Commentaire = reader.GetString(39);
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);
                        fournisseur.IdDevise = reader.GetInt32(41);
                        if (!reader.IsDBNull(42)) fournisseur.CouleurHoraire = reader.GetString(42);
                    }

                    commande.Connection.Close();
                    // Removes @couleur from the command.
                    commande.Parameters.Clear();

                    // Null when no supplier has this colour, including when couleur is null.
                    return fournisseur;
                }
            }

            /// <summary>
            /// GetLstFournisseur
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur> GetLstFournisseur(bool seulementActif, string database = null, string address = null, bool pooling = true)
            {
                // Only this method passes pooling to Connexion. It defaults to true here, and the
                // lookups above never pass it.
                using (var conn = new Connexion(database, address, pooling))
                {
                    var commande = conn.MySqlCommande;
                    // With seulementActif true, the text is "select *,ifnull(nom_affichage,nom)
                    // from fournisseur_s where actif = 1 order by nom;"; with false, the where
                    // clause is dropped. The ifnull column comes after all table columns and
                    // yields nom_affichage when it is set, else nom. For example, a supplier with
                    // nom 'ABC' and no display name gets 'ABC'. Sorting is by nom, not by the
                    // display value.
                    commande.CommandText = "select *,ifnull(nom_affichage,nom) from fournisseur_s" + (seulementActif ? " where actif = 1" : string.Empty) + " order by nom;";

                    commande.Connection.Open();

                    //ExecuteNonQuery pour les commandes sans retour de donnee
                    //ExecuteReader pour les commandes avec retour de donnee
                    var reader = commande.ExecuteReader();

                    // Starts empty, so a query with no rows returns an empty list, never null.
                    List<Comptabilite.Fournisseur> lstFournisseur = new List<Comptabilite.Fournisseur>();
                    // Unlike the lookups, every row is read. Each pass creates a new supplier, so
                    // the list entries are separate objects.
                    while (reader.Read())
                    {
                        // Same mapping for columns 0 to 42 as the three lookups.
                        Comptabilite.Fournisseur fournisseur = new Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                        fournisseur.Nom = reader.GetString(2);

                        fournisseur.Adresse = reader.GetString(3);
                        fournisseur.Ville = reader.GetString(4);
                        fournisseur.IdPays = reader.GetInt32(5);
                        fournisseur.IdProvince = reader.GetInt32(6);
                        fournisseur.CodePostal = reader.GetString(7);
                        if (!reader.IsDBNull(8)) fournisseur.CleTri = reader.GetString(8);
                        if (!reader.IsDBNull(9)) fournisseur.Courriel = reader.GetString(9);
                        if (!reader.IsDBNull(10)) fournisseur.SiteWeb = reader.GetString(10);

                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16(12);
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(13));
                        if (!reader.IsDBNull(14)) fournisseur.IdTaxeGroupe = reader.GetInt32(14);
                        if (!reader.IsDBNull(15)) fournisseur.IdTermePaiement = reader.GetInt32(15);
                        fournisseur.IdPayable = reader.GetInt16(16);
                        if (!reader.IsDBNull(17)) fournisseur.IdModePaiement = reader.GetInt32(17);
                        if (!reader.IsDBNull(18)) fournisseur.IdCompteAchat = reader.GetInt32(18);
                        if (!reader.IsDBNull(19)) fournisseur.IdPayeA = reader.GetInt32(19);
                        if (!reader.IsDBNull(20)) fournisseur.NumeroTPS = reader.GetString(20);
                        if (!reader.IsDBNull(21)) fournisseur.NumeroTVQ = reader.GetString(21);
                        if (!reader.IsDBNull(22)) fournisseur.LimiteAchat = reader.GetDecimal(22);
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                        if (!reader.IsDBNull(24)) fournisseur.IdTypeFournisseurService = reader.GetInt32(24);
                        if (!reader.IsDBNull(25)) fournisseur.IdModeLivraison = reader.GetInt32(25);
                        if (!reader.IsDBNull(26)) fournisseur.IdVehicule = reader.GetInt32(26);
                        if (!reader.IsDBNull(27)) fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16(27);
                        if (!reader.IsDBNull(28)) fournisseur.NumeroIdentification = reader.GetString(28);
                        if (!reader.IsDBNull(29)) fournisseur.NumeroRBQ = reader.GetString(29);
                        if (!reader.IsDBNull(30)) fournisseur.NumeroCCQ = reader.GetString(30);
                        if (!reader.IsDBNull(31)) fournisseur.NumeroNEQ = reader.GetString(31);
                        if (!reader.IsDBNull(32)) fournisseur.Escompte = reader.GetDecimal(32);
                        if (!reader.IsDBNull(33)) fournisseur.InstitutionDD = reader.GetString(33);
                        if (!reader.IsDBNull(34)) fournisseur.SuccursaleDD = reader.GetString(34);
                        if (!reader.IsDBNull(35)) fournisseur.CompteDD = reader.GetString(35);
                        if (!reader.IsDBNull(36)) fournisseur.EscompteCoutImport = reader.GetDecimal(36);
                        if (!reader.IsDBNull(37)) fournisseur.MargePrixImport = reader.GetDecimal(37);
                        if (!reader.IsDBNull(38)) fournisseur.NomAffichage = reader.GetString(38);
                        if (!reader.IsDBNull(39)) fournisseur.Commentaire = reader.GetString(39);
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);
                        fournisseur.IdDevise = reader.GetInt32(41);
                        if (!reader.IsDBNull(42)) fournisseur.CouleurHoraire = reader.GetString(42);
                        // Ordinal 43 is the computed ifnull column only while fournisseur_s has
                        // exactly 43 columns ahead of it. Adding a table column would move this
                        // read onto the new column. The value is not NULL as long as nom is not
                        // NULL, which is why there is no IsDBNull check.
                        fournisseur.AffichageHoraire = reader.GetString(43);
                        // Suppliers are added in reading order, which is the nom order set by the
                        // query.
                        lstFournisseur.Add(fournisseur);

                    }

                    commande.Connection.Close();
                    // This method binds no parameter, so Clear has nothing of its own to remove
                    // here.
                    commande.Parameters.Clear();

                    // The returned list is filtered by actif only when requested and is ordered by
                    // nom.
                    return lstFournisseur;
                }
                
            }

        }
        

   
    }
}
