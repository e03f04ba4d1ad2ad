/*
 * Loads one supplier row from fournisseur_s into a Comptabilite.Fournisseur, found either by its
 * numero or by its idfournisseur. Each method opens its own Connexion and binds the key as a MySQL
 * parameter. It then runs one select and copies the first row's columns, by ordinal position 0 to
 * 42, onto the object. Finally it closes the connection, clears the parameters and returns the
 * object. The three methods repeat the same ordinal mapping, so the column order of fournisseur_s
 * is a contract they all depend on. Two variants append extra joined columns after position 42,
 * and a key that matches no row yields null.
 */
using System;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Fournisseur
        {
            /// <summary>
            /// Looks up a supplier by numero on a Connexion built with the single argument true,
            /// unlike the other two methods. The query has no order by, so if several rows share
            /// the same numero, the one returned is whichever the server sends first.
            /// </summary>
            public Comptabilite.Fournisseur GetFournisseurParNumeroSeulement(string num)
            {
                using (Connexion oCnx = new Connexion(true))
                {
                    MySqlCommand oCmd = oCnx.MySqlCommande;

                    // The number is passed as a parameter rather than spliced into the SQL text,
                    // so quotes or other characters in num are matched literally against numero.
                    MySqlParameter param = new MySqlParameter("@num", MySqlDbType.String);
                    param.Value = num;
                    oCmd.Parameters.Add(param);

                    oCmd.CommandText = "select * from fournisseur_s where numero = @num;";

                    // The connection has to be opened explicitly before ExecuteReader; the command
                    // obtained from oCnx already has its connection attached.
                    oCmd.Connection.Open();
                    MySqlDataReader rdr = oCmd.ExecuteReader();

                    // Stays null when Read finds no row, which is how callers learn that no
                    // supplier has this number.
                    Comptabilite.Fournisseur unFournisseur = null;
                    if (rdr.Read())
                    {
                        // Columns 0 and 1 (an int and a string) go to the constructor. Columns
                        // read without an IsDBNull check, such as 2 to 7, must hold a value: a
                        // NULL there makes the typed Get call throw instead of being skipped.
                        unFournisseur = new Comptabilite.Fournisseur(rdr.GetInt32(0), rdr.GetString(1));
                        unFournisseur.Nom = rdr.GetString(2);
                        unFournisseur.Adresse = rdr.GetString(3);
                        unFournisseur.Ville = rdr.GetString(4);
                        unFournisseur.IdPays = rdr.GetInt32(5);
                        unFournisseur.IdProvince = rdr.GetInt32(6);
                        unFournisseur.CodePostal = rdr.GetString(7);
                        // Nullable columns are guarded with IsDBNull, so a NULL leaves the
                        // property at whatever value the constructor gave it.
                        if (!rdr.IsDBNull(8)) unFournisseur.CleTri = rdr.GetString(8);
                        if (!rdr.IsDBNull(9)) unFournisseur.Courriel = rdr.GetString(9);
                        if (!rdr.IsDBNull(10)) unFournisseur.SiteWeb = rdr.GetString(10);
                        // The smallint is cast straight to the enum, so any stored number is
                        // accepted, even one the enum does not declare.
                        unFournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)rdr.GetInt16(11);
                        unFournisseur.Langue = (Parametre.Langue)rdr.GetInt16(12);
                        // Convert.ToBoolean on an Int16 gives false only for 0; for example, 1 or
                        // 2 both become true.
                        unFournisseur.Actif = Convert.ToBoolean(rdr.GetInt16(13));
                        if (!rdr.IsDBNull(14)) unFournisseur.IdTaxeGroupe = rdr.GetInt32(14);
                        if (!rdr.IsDBNull(15)) unFournisseur.IdTermePaiement = rdr.GetInt32(15);
                        // Unlike the other ids, this one is read as a 16-bit integer and has no
                        // null guard.
                        unFournisseur.IdPayable = rdr.GetInt16(16);
                        if (!rdr.IsDBNull(17)) unFournisseur.IdModePaiement = rdr.GetInt32(17);
                        if (!rdr.IsDBNull(18)) unFournisseur.IdCompteAchat = rdr.GetInt32(18);
                        if (!rdr.IsDBNull(19)) unFournisseur.IdPayeA = rdr.GetInt32(19);
                        if (!rdr.IsDBNull(20)) unFournisseur.NumeroTPS = rdr.GetString(20);
                        if (!rdr.IsDBNull(21)) unFournisseur.NumeroTVQ = rdr.GetString(21);
                        if (!rdr.IsDBNull(22)) unFournisseur.LimiteAchat = rdr.GetDecimal(22);
                        unFournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(rdr.GetInt16(23));
                        if (!rdr.IsDBNull(24)) unFournisseur.IdTypeFournisseurService = rdr.GetInt32(24);
                        if (!rdr.IsDBNull(25)) unFournisseur.IdModeLivraison = rdr.GetInt32(25);
                        if (!rdr.IsDBNull(26)) unFournisseur.IdVehicule = rdr.GetInt32(26);
                        
                        // The stored smallint is cast to the identification enum only when
                        // present; otherwise the property keeps its default.
                        if (!rdr.IsDBNull(27)) unFournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)rdr.GetInt16(27);
                        if (!rdr.IsDBNull(28)) unFournisseur.NumeroIdentification = rdr.GetString(28);
                        if (!rdr.IsDBNull(29)) unFournisseur.NumeroRBQ = rdr.GetString(29);
                        if (!rdr.IsDBNull(30)) unFournisseur.NumeroCCQ = rdr.GetString(30);
                        if (!rdr.IsDBNull(31)) unFournisseur.NumeroNEQ = rdr.GetString(31);
                        if (!rdr.IsDBNull(32)) unFournisseur.Escompte = rdr.GetDecimal(32);
                        if (!rdr.IsDBNull(33)) unFournisseur.InstitutionDD = rdr.GetString(33);
                        if (!rdr.IsDBNull(34)) unFournisseur.SuccursaleDD = rdr.GetString(34);
                        if (!rdr.IsDBNull(35)) unFournisseur.CompteDD = rdr.GetString(35);
                        if (!rdr.IsDBNull(36)) unFournisseur.EscompteCoutImport = rdr.GetDecimal(36);
                        if (!rdr.IsDBNull(37)) unFournisseur.MargePrixImport = rdr.GetDecimal(37);
                        if (!rdr.IsDBNull(38)) unFournisseur.NomAffichage = rdr.GetString(38);
                        if (!rdr.IsDBNull(39)) unFournisseur.Commentaire = rdr.GetString(39);
                        // TypeHoraire (column 40) and IdDevise (column 41) are read unguarded, so
                        // neither column may be NULL for this mapping to succeed.
                        unFournisseur.TypeHoraire = (InstallationAssignation.Type)rdr.GetInt16(40);
                        unFournisseur.IdDevise = rdr.GetInt32(41);
                        if (!rdr.IsDBNull(42)) unFournisseur.CouleurHoraire = rdr.GetString(42);
                        
                    }
                    // The reader is not disposed separately; closing the connection here ends it.
                    // Clearing the parameters removes the @num binding from oCmd before the
                    // Connexion is disposed.
                    oCmd.Connection.Close();
                    oCmd.Parameters.Clear();

                    return unFournisseur;
                }
            }

            /// <summary>
            /// Same lookup by numero, but the Connexion target comes from database, address and
            /// pooling; nulls are handed to Connexion as given. Besides the supplier's own columns,
            /// it also returns the country ISO code and one phone number.
            /// </summary>
            public Comptabilite.Fournisseur GetFournisseurParNumeroSeulementRegroupement(string num, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion oCnx = new Connexion(database, address, pooling))
                {
                    MySqlCommand oCmd = oCnx.MySqlCommande;

                    MySqlParameter param = new MySqlParameter("@num", MySqlDbType.String);
                    param.Value = num;
                    oCmd.Parameters.Add(param);

                    // f.* keeps the supplier columns at positions 0 to 42, so pa.iso_code lands at
                    // 43 and NumTelephone at 44. The inner join drops a supplier whose idpays has
                    // no pays_s row, making the method return null for it. The left join plus
                    // group by f.idfournisseur collapses several phone rows into one. For example,
                    // a supplier with two phones gives a single row, and the query does not fix
                    // which number it carries.
                    oCmd.CommandText = "select f.*,pa.iso_code,ifnull(fe.numero,'') NumTelephone from fournisseur_s as f join pays_s as pa on pa.idpays = f.idpays left join fournisseur_s_telephone as fe on fe.idfournisseur = f.idfournisseur where f.numero = @num group by f.idfournisseur;";

                    oCmd.Connection.Open();
                    MySqlDataReader rdr = oCmd.ExecuteReader();

                    Comptabilite.Fournisseur unFournisseur = null;
                    if (rdr.Read())
                    {
                        unFournisseur = new Comptabilite.Fournisseur(rdr.GetInt32(0), rdr.GetString(1));
                        unFournisseur.Nom = rdr.GetString(2);
                        unFournisseur.Adresse = rdr.GetString(3);
                        unFournisseur.Ville = rdr.GetString(4);
                        unFournisseur.IdPays = rdr.GetInt32(5);
                        unFournisseur.IdProvince = rdr.GetInt32(6);
                        unFournisseur.CodePostal = rdr.GetString(7);
                        if (!rdr.IsDBNull(8)) unFournisseur.CleTri = rdr.GetString(8);
                        if (!rdr.IsDBNull(9)) unFournisseur.Courriel = rdr.GetString(9);
                        if (!rdr.IsDBNull(10)) unFournisseur.SiteWeb = rdr.GetString(10);
                        unFournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)rdr.GetInt16(11);
                        unFournisseur.Langue = (Parametre.Langue)rdr.GetInt16(12);
                        unFournisseur.Actif = Convert.ToBoolean(rdr.GetInt16(13));
                        if (!rdr.IsDBNull(14)) unFournisseur.IdTaxeGroupe = rdr.GetInt32(14);
                        if (!rdr.IsDBNull(15)) unFournisseur.IdTermePaiement = rdr.GetInt32(15);
                        unFournisseur.IdPayable = rdr.GetInt16(16);
                        if (!rdr.IsDBNull(17)) unFournisseur.IdModePaiement = rdr.GetInt32(17);
                        if (!rdr.IsDBNull(18)) unFournisseur.IdCompteAchat = rdr.GetInt32(18);
                        if (!rdr.IsDBNull(19)) unFournisseur.IdPayeA = rdr.GetInt32(19);
                        if (!rdr.IsDBNull(20)) unFournisseur.NumeroTPS = rdr.GetString(20);
                        if (!rdr.IsDBNull(21)) unFournisseur.NumeroTVQ = rdr.GetString(21);
                        if (!rdr.IsDBNull(22)) unFournisseur.LimiteAchat = rdr.GetDecimal(22);
                        unFournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(rdr.GetInt16(23));
                        if (!rdr.IsDBNull(24)) unFournisseur.IdTypeFournisseurService = rdr.GetInt32(24);
                        if (!rdr.IsDBNull(25)) unFournisseur.IdModeLivraison = rdr.GetInt32(25);
                        if (!rdr.IsDBNull(26)) unFournisseur.IdVehicule = rdr.GetInt32(26);

                        if (!rdr.IsDBNull(27)) unFournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)rdr.GetInt16(27);
                        if (!rdr.IsDBNull(28)) unFournisseur.NumeroIdentification = rdr.GetString(28);
                        if (!rdr.IsDBNull(29)) unFournisseur.NumeroRBQ = rdr.GetString(29);
                        if (!rdr.IsDBNull(30)) unFournisseur.NumeroCCQ = rdr.GetString(30);
                        if (!rdr.IsDBNull(31)) unFournisseur.NumeroNEQ = rdr.GetString(31);
                        if (!rdr.IsDBNull(32)) unFournisseur.Escompte = rdr.GetDecimal(32);
                        if (!rdr.IsDBNull(33)) unFournisseur.InstitutionDD = rdr.GetString(33);
                        if (!rdr.IsDBNull(34)) unFournisseur.SuccursaleDD = rdr.GetString(34);
                        if (!rdr.IsDBNull(35)) unFournisseur.CompteDD = rdr.GetString(35);
                        if (!rdr.IsDBNull(36)) unFournisseur.EscompteCoutImport = rdr.GetDecimal(36);
                        if (!rdr.IsDBNull(37)) unFournisseur.MargePrixImport = rdr.GetDecimal(37);
                        if (!rdr.IsDBNull(38)) unFournisseur.NomAffichage = rdr.GetString(38);
                        if (!rdr.IsDBNull(39)) unFournisseur.Commentaire = rdr.GetString(39);
                        unFournisseur.TypeHoraire = (InstallationAssignation.Type)rdr.GetInt16(40);
                        unFournisseur.IdDevise = rdr.GetInt32(41);
                        if (!rdr.IsDBNull(42)) unFournisseur.CouleurHoraire = rdr.GetString(42);
                        // Read without a null check; the inner join ensures a matching pays_s row
                        // exists for this supplier.
                        unFournisseur.PaysISO = rdr.GetString(43);
                        // The ifnull in the query turns a missing phone into an empty string, so
                        // this column is never NULL here.
                        unFournisseur.StrTelephone = rdr.GetString(44);
                    }
                    oCmd.Connection.Close();
                    oCmd.Parameters.Clear();

                    return unFournisseur;
                }
            }

            /// <summary>
            /// Loads a supplier by idfournisseur, with pooling fixed to true. The flag
            /// avecCourrielDepotDirect chooses between the plain table select and a join that also
            /// fetches one contact email.
            /// </summary>
            public Comptabilite.Fournisseur GetFournisseurParId(int idFourn, bool avecCourrielDepotDirect = false, string database = null, string address = null)
            {
                using (Connexion oCnx = new Connexion(database, address, true))
                {
                    MySqlCommand oCmd = oCnx.MySqlCommande;

                    MySqlParameter param = new MySqlParameter("@id", MySqlDbType.Int32);
                    param.Value = idFourn;
                    oCmd.Parameters.Add(param);

                    // Without the flag, the result holds only the fournisseur_s columns, positions
                    // 0 to 42.
                    if (!avecCourrielDepotDirect)
                        oCmd.CommandText = "select * from fournisseur_s where idfournisseur = @id;";
                    else
                    {
                        // The @type value 6 restricts the left join to contacts of that type.
                        // Because the restriction sits in the join condition rather than the where
                        // clause, a supplier with no such contact is still returned.
                        MySqlParameter paramTp = new MySqlParameter("@type", MySqlDbType.Int16);
                        paramTp.Value = 6;
                        oCmd.Parameters.Add(paramTp);

                        // limit 1 keeps a single row when several type-6 contacts exist, without
                        // choosing which one. ifnull makes the appended column 43 an empty string
                        // when no contact matches.
                        oCmd.CommandText = "select f.*, ifnull(c.courriel, '') from fournisseur_s as f left join fournisseur_s_contact as c on c.idfournisseur = f.idfournisseur and c.type = @type where f.idfournisseur = @id limit 1;";
                    }

                    oCmd.Connection.Open();
                    MySqlDataReader rdr = oCmd.ExecuteReader();

                    Comptabilite.Fournisseur unFournisseur = null;
                    if (rdr.Read())
                    {
                        // Same ordinal mapping as the lookups by number; a change to it should be
                        // made in all three methods.
                        unFournisseur = new Comptabilite.Fournisseur(rdr.GetInt32(0), rdr.GetString(1));
                        unFournisseur.Nom = rdr.GetString(2);
                        unFournisseur.Adresse = rdr.GetString(3);
                        unFournisseur.Ville = rdr.GetString(4);
                        unFournisseur.IdPays = rdr.GetInt32(5);
                        unFournisseur.IdProvince = rdr.GetInt32(6);
                        unFournisseur.CodePostal = rdr.GetString(7);
                        if (!rdr.IsDBNull(8)) unFournisseur.CleTri = rdr.GetString(8);
                        if (!rdr.IsDBNull(9)) unFournisseur.Courriel = rdr.GetString(9);
                        if (!rdr.IsDBNull(10)) unFournisseur.SiteWeb = rdr.GetString(10);
                        unFournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)rdr.GetInt16(11);
                        unFournisseur.Langue = (Parametre.Langue)rdr.GetInt16(12);
                        unFournisseur.Actif = Convert.ToBoolean(rdr.GetInt16(13));
                        if (!rdr.IsDBNull(14)) unFournisseur.IdTaxeGroupe = rdr.GetInt32(14);
                        if (!rdr.IsDBNull(15)) unFournisseur.IdTermePaiement = rdr.GetInt32(15);
                        unFournisseur.IdPayable = rdr.GetInt16(16);
                        if (!rdr.IsDBNull(17)) unFournisseur.IdModePaiement = rdr.GetInt32(17);
                        if (!rdr.IsDBNull(18)) unFournisseur.IdCompteAchat = rdr.GetInt32(18);
                        if (!rdr.IsDBNull(19)) unFournisseur.IdPayeA = rdr.GetInt32(19);
                        if (!rdr.IsDBNull(20)) unFournisseur.NumeroTPS = rdr.GetString(20);
                        if (!rdr.IsDBNull(21)) unFournisseur.NumeroTVQ = rdr.GetString(21);
                        if (!rdr.IsDBNull(22)) unFournisseur.LimiteAchat = rdr.GetDecimal(22);
                        unFournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(rdr.GetInt16(23));
                        if (!rdr.IsDBNull(24)) unFournisseur.IdTypeFournisseurService = rdr.GetInt32(24);
                        if (!rdr.IsDBNull(25)) unFournisseur.IdModeLivraison = rdr.GetInt32(25);
                        if (!rdr.IsDBNull(26)) unFournisseur.IdVehicule = rdr.GetInt32(26);

                        if (!rdr.IsDBNull(27)) unFournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)rdr.GetInt16(27);
                        if (!rdr.IsDBNull(28)) unFournisseur.NumeroIdentification = rdr.GetString(28);
                        if (!rdr.IsDBNull(29)) unFournisseur.NumeroRBQ = rdr.GetString(29);
                        if (!rdr.IsDBNull(30)) unFournisseur.NumeroCCQ = rdr.GetString(30);
                        if (!rdr.IsDBNull(31)) unFournisseur.NumeroNEQ = rdr.GetString(31);
                        if (!rdr.IsDBNull(32)) unFournisseur.Escompte = rdr.GetDecimal(32);
                        if (!rdr.IsDBNull(33)) unFournisseur.InstitutionDD = rdr.GetString(33);
                        if (!rdr.IsDBNull(34)) unFournisseur.SuccursaleDD = rdr.GetString(34);
                        if (!rdr.IsDBNull(35)) unFournisseur.CompteDD = rdr.GetString(35);
                        if (!rdr.IsDBNull(36)) unFournisseur.EscompteCoutImport = rdr.GetDecimal(36);
                        if (!rdr.IsDBNull(37)) unFournisseur.MargePrixImport = rdr.GetDecimal(37);
                        if (!rdr.IsDBNull(38)) unFournisseur.NomAffichage = rdr.GetString(38);
                        if (!rdr.IsDBNull(39)) unFournisseur.Commentaire = rdr.GetString(39);
                        unFournisseur.TypeHoraire = (InstallationAssignation.Type)rdr.GetInt16(40);
                        unFournisseur.IdDevise = rdr.GetInt32(41);
                        if (!rdr.IsDBNull(42)) unFournisseur.CouleurHoraire = rdr.GetString(42);

                        // Column 43 exists only in the joined query, so it is read under the same
                        // flag. Reading it after the plain select would ask for a column past the
                        // last one.
                        if (avecCourrielDepotDirect)
                            unFournisseur.CourrielDepotDirect = rdr.GetString(43);
                    }
                    // Clearing the parameters removes @id, and @type when it was added, from the
                    // command.
                    oCmd.Connection.Close();
                    oCmd.Parameters.Clear();

                    return unFournisseur;
                }
            }
        }
    }
}
