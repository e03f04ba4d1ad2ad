/*
 * Reads supplier rows, and the phone numbers and contacts linked to them, from MySQL tables
 * through a Connexion wrapper, and maps each row by column position into Comptabilite objects.
 * Three methods step through suppliers by the numero column: the last one, and the one just before
 * or just after a given numero, so a caller can browse records in order. Each method follows the
 * same sequence: take the command from a new Connexion, add any parameters, set the SQL, open the
 * connection, read, close, clear the parameters and return. Single-row lookups return null when
 * nothing matches, and list lookups return an empty list. Because every query uses select * and
 * reads columns by index, the tables' column order must match these methods.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Fournisseur
        {
            /// <summary>
            /// Returns the supplier with the highest numero, or null when fournisseur_s has no
            /// rows, because the descending sort plus limit 1 yields at most one row.
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetDernierFournisseur()
            {
                // The using block disposes the Connexion when the method returns or throws.
                using (Connexion cn = new Connexion(true))
                {
                    // The command belongs to the Connexion, so the parameters and text set here
                    // live on that object until it is disposed.
                    var command = cn.MySqlCommande;
                    command.CommandText = "select * from fournisseur_s order by numero desc limit 1;";
                    command.Connection.Open();
                    var Lecteur = command.ExecuteReader();
                    RENSATIX.Comptabilite.Fournisseur client = null;
                    // A single Read is enough because limit 1 caps the result at one row; if Read
                    // is false, client stays null and is returned as is.
                    if (Lecteur.Read())
                    {
                        // Columns 0 and 1 feed the constructor, and columns 2 to 7 are read
                        // without an IsDBNull check, so a NULL in any of them makes the typed
                        // getter throw instead of leaving the property empty.
                        client = new RENSATIX.Comptabilite.Fournisseur(Lecteur.GetInt32(0), Lecteur.GetString(1));
                        client.Nom = Lecteur.GetString(2);
                        client.Adresse = Lecteur.GetString(3);
                        client.Ville = Lecteur.GetString(4);
                        client.IdPays = Lecteur.GetInt32(5);
                        client.IdProvince = Lecteur.GetInt32(6);
                        client.CodePostal = Lecteur.GetString(7);
                        // Nullable columns are checked with IsDBNull first; on NULL the assignment
                        // is skipped, so the property keeps whatever the constructor left in it.
                        if (!Lecteur.IsDBNull(8)) client.CleTri = Lecteur.GetString(8);
                        if (!Lecteur.IsDBNull(9)) client.Courriel = Lecteur.GetString(9);
                        if (!Lecteur.IsDBNull(10)) client.SiteWeb = Lecteur.GetString(10);
                        // The small-integer code is cast straight to the enum with no range check,
                        // so a code that no enum member defines still becomes an enum value, just
                        // an unnamed one.
                        client.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)Lecteur.GetInt16(11);
                        client.Langue = (Parametre.Langue)Lecteur.GetInt16(12);
                        // Convert.ToBoolean on an Int16 gives false only for 0; 1, -1 or any other
                        // non-zero code all give true.
                        client.Actif = Convert.ToBoolean(Lecteur.GetInt16(13));
                        if (!Lecteur.IsDBNull(14)) client.IdTaxeGroupe = Lecteur.GetInt32(14);
                        if (!Lecteur.IsDBNull(15)) client.IdTermePaiement = Lecteur.GetInt32(15);
                        // Unlike its neighbours, column 16 has no IsDBNull guard, so a NULL there
                        // throws.
                        client.IdPayable = Lecteur.GetInt16(16);
                        if (!Lecteur.IsDBNull(17)) client.IdModePaiement = Lecteur.GetInt32(17);
                        if (!Lecteur.IsDBNull(18)) client.IdCompteAchat = Lecteur.GetInt32(18);
                        if (!Lecteur.IsDBNull(19)) client.IdPayeA = Lecteur.GetInt32(19);
                        if (!Lecteur.IsDBNull(20)) client.NumeroTPS = Lecteur.GetString(20);
                        if (!Lecteur.IsDBNull(21)) client.NumeroTVQ = Lecteur.GetString(21);
                        if (!Lecteur.IsDBNull(22)) client.LimiteAchat = Lecteur.GetDecimal(22);
                        client.DesactiverCourrielAutomatique = Convert.ToBoolean(Lecteur.GetInt16(23));
                        if (!Lecteur.IsDBNull(24)) client.IdTypeFournisseurService = Lecteur.GetInt32(24);
                        if (!Lecteur.IsDBNull(25)) client.IdModeLivraison = Lecteur.GetInt32(25);
                        if (!Lecteur.IsDBNull(26)) client.IdVehicule = Lecteur.GetInt32(26);
                        if (!Lecteur.IsDBNull(27)) client.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)Lecteur.GetInt16(27);
                        if (!Lecteur.IsDBNull(28)) client.NumeroIdentification = Lecteur.GetString(28);
                        if (!Lecteur.IsDBNull(29)) client.NumeroRBQ = Lecteur.GetString(29);
                        if (!Lecteur.IsDBNull(30)) client.NumeroCCQ = Lecteur.GetString(30);
                        if (!Lecteur.IsDBNull(31)) client.NumeroNEQ = Lecteur.GetString(31);
                        if (!Lecteur.IsDBNull(32)) client.Escompte = Lecteur.GetDecimal(32);
                        if (!Lecteur.IsDBNull(33)) client.InstitutionDD = Lecteur.GetString(33);
                        if (!Lecteur.IsDBNull(34)) client.SuccursaleDD = Lecteur.GetString(34);
                        if (!Lecteur.IsDBNull(35)) client.CompteDD = Lecteur.GetString(35);
                        if (!Lecteur.IsDBNull(36)) client.EscompteCoutImport = Lecteur.GetDecimal(36);
                        if (!Lecteur.IsDBNull(37)) client.MargePrixImport = Lecteur.GetDecimal(37);
                        if (!Lecteur.IsDBNull(38)) client.NomAffichage = Lecteur.GetString(38);
                        if (!Lecteur.IsDBNull(39)) client.Commentaire = Lecteur.GetString(39);
                        // Columns 40 and 41 are required: there is no NULL guard, so a NULL
                        // schedule type or currency id throws while the row is being built.
                        client.TypeHoraire = (Entites.InstallationAssignation.Type)Lecteur.GetInt16(40);
                        client.IdDevise = Lecteur.GetInt32(41);
                        if (!Lecteur.IsDBNull(42)) client.CouleurHoraire = Lecteur.GetString(42);
                    }
                    // The connection is closed before the parameters are cleared, so the command
                    // carries no parameters out of this call.
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return client;
                }
            }
            /// <summary>
            /// Returns the supplier whose numero is the largest one strictly below
            /// fournisseurEnCours, or null when no such row exists. With numeros 100, 105 and 120,
            /// passing "105" returns 100 and passing "100" returns null. The given value does not
            /// have to exist: "110" returns 105.
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetPrecedentFournisseur(string fournisseurEnCours)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    // The parameter only has to be in place before ExecuteReader runs, so adding
                    // it before the CommandText is set works. The value is sent as a string and
                    // MySQL compares it with numero under its own conversion rules.
                    command.Parameters.AddWithValue("@encours", fournisseurEnCours);
                    // The strict less-than leaves out the current supplier, and the descending
                    // sort with limit 1 keeps the nearest lower one.
                    command.CommandText = "select * from fournisseur_s where numero < @encours order by numero desc limit 1;";
                    command.Connection.Open();
                    var Lecteur = command.ExecuteReader();
                    RENSATIX.Comptabilite.Fournisseur client = null;
                    if (Lecteur.Read())
                    {
                        client = new RENSATIX.Comptabilite.Fournisseur(Lecteur.GetInt32(0), Lecteur.GetString(1));
                        client.Nom = Lecteur.GetString(2);
                        client.Adresse = Lecteur.GetString(3);
                        client.Ville = Lecteur.GetString(4);
                        client.IdPays = Lecteur.GetInt32(5);
                        client.IdProvince = Lecteur.GetInt32(6);
                        client.CodePostal = Lecteur.GetString(7);
                        if (!Lecteur.IsDBNull(8)) client.CleTri = Lecteur.GetString(8);
                        if (!Lecteur.IsDBNull(9)) client.Courriel = Lecteur.GetString(9);
                        if (!Lecteur.IsDBNull(10)) client.SiteWeb = Lecteur.GetString(10);
                        client.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)Lecteur.GetInt16(11);
                        client.Langue = (Parametre.Langue)Lecteur.GetInt16(12);
                        client.Actif = Convert.ToBoolean(Lecteur.GetInt16(13));
                        if (!Lecteur.IsDBNull(14)) client.IdTaxeGroupe = Lecteur.GetInt32(14);
                        if (!Lecteur.IsDBNull(15)) client.IdTermePaiement = Lecteur.GetInt32(15);
                        client.IdPayable = Lecteur.GetInt16(16);
                        if (!Lecteur.IsDBNull(17)) client.IdModePaiement = Lecteur.GetInt32(17);
                        if (!Lecteur.IsDBNull(18)) client.IdCompteAchat = Lecteur.GetInt32(18);
                        if (!Lecteur.IsDBNull(19)) client.IdPayeA = Lecteur.GetInt32(19);
                        if (!Lecteur.IsDBNull(20)) client.NumeroTPS = Lecteur.GetString(20);
                        if (!Lecteur.IsDBNull(21)) client.NumeroTVQ = Lecteur.GetString(21);
                        if (!Lecteur.IsDBNull(22)) client.LimiteAchat = Lecteur.GetDecimal(22);
                        client.DesactiverCourrielAutomatique = Convert.ToBoolean(Lecteur.GetInt16(23));
                        if (!Lecteur.IsDBNull(24)) client.IdTypeFournisseurService = Lecteur.GetInt32(24);
                        if (!Lecteur.IsDBNull(25)) client.IdModeLivraison = Lecteur.GetInt32(25);
                        if (!Lecteur.IsDBNull(26)) client.IdVehicule = Lecteur.GetInt32(26);
                        if (!Lecteur.IsDBNull(27)) client.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)Lecteur.GetInt16(27);
                        if (!Lecteur.IsDBNull(28)) client.NumeroIdentification = Lecteur.GetString(28);
                        if (!Lecteur.IsDBNull(29)) client.NumeroRBQ = Lecteur.GetString(29);
                        if (!Lecteur.IsDBNull(30)) client.NumeroCCQ = Lecteur.GetString(30);
                        if (!Lecteur.IsDBNull(31)) client.NumeroNEQ = Lecteur.GetString(31);
                        if (!Lecteur.IsDBNull(32)) client.Escompte = Lecteur.GetDecimal(32);
                        if (!Lecteur.IsDBNull(33)) client.InstitutionDD = Lecteur.GetString(33);
                        if (!Lecteur.IsDBNull(34)) client.SuccursaleDD = Lecteur.GetString(34);
                        if (!Lecteur.IsDBNull(35)) client.CompteDD = Lecteur.GetString(35);
                        if (!Lecteur.IsDBNull(36)) client.EscompteCoutImport = Lecteur.GetDecimal(36);
                        if (!Lecteur.IsDBNull(37)) client.MargePrixImport = Lecteur.GetDecimal(37);
                        if (!Lecteur.IsDBNull(38)) client.NomAffichage = Lecteur.GetString(38);
                        if (!Lecteur.IsDBNull(39)) client.Commentaire = Lecteur.GetString(39);
                        client.TypeHoraire = (Entites.InstallationAssignation.Type)Lecteur.GetInt16(40);
                        client.IdDevise = Lecteur.GetInt32(41);
                        if (!Lecteur.IsDBNull(42)) client.CouleurHoraire = Lecteur.GetString(42);
                    }
                    // Same close-then-clear sequence as the other lookups.
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return client;
                }
            }
            /// <summary>
            /// Mirror of the previous lookup: it returns the smallest numero strictly above
            /// fournisseurEnCours, using an ascending sort with limit 1. With 100, 105 and 120,
            /// passing "105" returns 120, passing "120" returns null, and passing "110" returns
            /// 120.
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetSuivantFournisseur(string fournisseurEnCours)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.AddWithValue("@encours", fournisseurEnCours);
                    // The ascending sort is needed here; without it, limit 1 could return any
                    // higher row instead of the next one.
                    command.CommandText = "select * from fournisseur_s where numero > @encours order by numero limit 1;";
                    command.Connection.Open();
                    var Lecteur = command.ExecuteReader();
                    RENSATIX.Comptabilite.Fournisseur client = null;
                    if (Lecteur.Read())
                    {
                        client = new RENSATIX.Comptabilite.Fournisseur(Lecteur.GetInt32(0), Lecteur.GetString(1));
                        client.Nom = Lecteur.GetString(2);
                        client.Adresse = Lecteur.GetString(3);
                        client.Ville = Lecteur.GetString(4);
                        client.IdPays = Lecteur.GetInt32(5);
                        client.IdProvince = Lecteur.GetInt32(6);
                        client.CodePostal = Lecteur.GetString(7);
                        if (!Lecteur.IsDBNull(8)) client.CleTri = Lecteur.GetString(8);
                        if (!Lecteur.IsDBNull(9)) client.Courriel = Lecteur.GetString(9);
                        if (!Lecteur.IsDBNull(10)) client.SiteWeb = Lecteur.GetString(10);
                        client.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)Lecteur.GetInt16(11);
                        client.Langue = (Parametre.Langue)Lecteur.GetInt16(12);
                        client.Actif = Convert.ToBoolean(Lecteur.GetInt16(13));
                        if (!Lecteur.IsDBNull(14)) client.IdTaxeGroupe = Lecteur.GetInt32(14);
                        if (!Lecteur.IsDBNull(15)) client.IdTermePaiement = Lecteur.GetInt32(15);
                        client.IdPayable = Lecteur.GetInt16(16);
                        if (!Lecteur.IsDBNull(17)) client.IdModePaiement = Lecteur.GetInt32(17);
                        if (!Lecteur.IsDBNull(18)) client.IdCompteAchat = Lecteur.GetInt32(18);
                        if (!Lecteur.IsDBNull(19)) client.IdPayeA = Lecteur.GetInt32(19);
                        if (!Lecteur.IsDBNull(20)) client.NumeroTPS = Lecteur.GetString(20);
                        if (!Lecteur.IsDBNull(21)) client.NumeroTVQ = Lecteur.GetString(21);
                        if (!Lecteur.IsDBNull(22)) client.LimiteAchat = Lecteur.GetDecimal(22);
                        client.DesactiverCourrielAutomatique = Convert.ToBoolean(Lecteur.GetInt16(23));
                        if (!Lecteur.IsDBNull(24)) client.IdTypeFournisseurService = Lecteur.GetInt32(24);
                        if (!Lecteur.IsDBNull(25)) client.IdModeLivraison = Lecteur.GetInt32(25);
                        if (!Lecteur.IsDBNull(26)) client.IdVehicule = Lecteur.GetInt32(26);
                        if (!Lecteur.IsDBNull(27)) client.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)Lecteur.GetInt16(27);
                        if (!Lecteur.IsDBNull(28)) client.NumeroIdentification = Lecteur.GetString(28);
                        if (!Lecteur.IsDBNull(29)) client.NumeroRBQ = Lecteur.GetString(29);
                        if (!Lecteur.IsDBNull(30)) client.NumeroCCQ = Lecteur.GetString(30);
                        if (!Lecteur.IsDBNull(31)) client.NumeroNEQ = Lecteur.GetString(31);
                        if (!Lecteur.IsDBNull(32)) client.Escompte = Lecteur.GetDecimal(32);
                        if (!Lecteur.IsDBNull(33)) client.InstitutionDD = Lecteur.GetString(33);
                        if (!Lecteur.IsDBNull(34)) client.SuccursaleDD = Lecteur.GetString(34);
                        if (!Lecteur.IsDBNull(35)) client.CompteDD = Lecteur.GetString(35);
                        if (!Lecteur.IsDBNull(36)) client.EscompteCoutImport = Lecteur.GetDecimal(36);
                        if (!Lecteur.IsDBNull(37)) client.MargePrixImport = Lecteur.GetDecimal(37);
                        if (!Lecteur.IsDBNull(38)) client.NomAffichage = Lecteur.GetString(38);
                        if (!Lecteur.IsDBNull(39)) client.Commentaire = Lecteur.GetString(39);
                        client.TypeHoraire = (Entites.InstallationAssignation.Type)Lecteur.GetInt16(40);
                        client.IdDevise = Lecteur.GetInt32(41);
                        if (!Lecteur.IsDBNull(42)) client.CouleurHoraire = Lecteur.GetString(42);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return client;
                }
            }
            /// <summary>
            /// Returns every phone row for the supplier id, in the order MySQL delivers them, or an
            /// empty list when there are none. The optional database and address values go straight
            /// to the Connexion constructor and default to null; the other lookups here use only
            /// the single-argument constructor.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur.Telephone> GetLstTelephonesParFournisseur(int idFourn, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address, true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.AddWithValue("@idFourn", idFourn);
                    // Only the idfournisseur match filters rows; the query adds no ORDER BY.
                    command.CommandText = "select * from fournisseur_s_telephone where idfournisseur = @idFourn;";
                    command.Connection.Open();
                    var Lecteur = command.ExecuteReader();
                    List<RENSATIX.Comptabilite.Fournisseur.Telephone> lstTels = new List<RENSATIX.Comptabilite.Fournisseur.Telephone>();
                    while (Lecteur.Read())
                    {
                        // ext is reset to null on each row, so a row with a NULL extension does
                        // not pick up the value read for the row before it.
                        string ext = null;
                        if (!Lecteur.IsDBNull(3)) ext = Lecteur.GetString(3);
                        // Column 2 (the number) has no NULL guard, while column 3 (the extension)
                        // may be NULL; column 4 is cast to the phone-type enum with no range
                        // check.
                        lstTels.Add(new RENSATIX.Comptabilite.Fournisseur.Telephone(Lecteur.GetInt32(0), Lecteur.GetInt32(1), Lecteur.GetString(2), ext, (Parametre.TypeTelephone)Lecteur.GetInt16(4)));
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    // The list is never null, so callers can loop over it without checking.
                    return lstTels;
                }
            }
            /// <summary>
            /// Looks up one phone row by supplier id and number text together. It returns the first
            /// row read when several match, or null when none match.
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur.Telephone GetTelephoneParFournisseurEtNumero(int idFourn, string num)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.AddWithValue("@idFourn", idFourn);
                    command.Parameters.AddWithValue("@num", num);
                    // Both conditions must hold, so the same number stored for another supplier is
                    // not returned.
                    command.CommandText = "select * from fournisseur_s_telephone where idfournisseur = @idFourn and numero = @num;";
                    command.Connection.Open();
                    var Lecteur = command.ExecuteReader();
                    RENSATIX.Comptabilite.Fournisseur.Telephone tel = null;
                    // Only the first row is read; any further matching rows are ignored.
                    if (Lecteur.Read())
                    {
                        string ext = null;
                        if (!Lecteur.IsDBNull(3)) ext = Lecteur.GetString(3);
                        tel = new RENSATIX.Comptabilite.Fournisseur.Telephone(Lecteur.GetInt32(0), Lecteur.GetInt32(1), Lecteur.GetString(2), ext, (Parametre.TypeTelephone)Lecteur.GetInt16(4));
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return tel;
                }
            }
            /// <summary>
            /// Returns every contact row for the supplier id, or an empty list. Columns 3 to 5 may
            /// be NULL and are then passed to the constructor as null; column 2 and the type code
            /// in column 6 are required.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur.Contact> GetLstContactsParFournisseur(int idFourn)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.AddWithValue("@idFourn", idFourn);
                    command.CommandText = "select * from fournisseur_s_contact where idfournisseur = @idFourn;";
                    command.Connection.Open();
                    var Lecteur = command.ExecuteReader();
                    List<RENSATIX.Comptabilite.Fournisseur.Contact> lstTels = new List<RENSATIX.Comptabilite.Fournisseur.Contact>();
                    while (Lecteur.Read())
                    {
                        // The three optional strings are declared inside the loop, so each row
                        // starts from null and no value carries over from the row before.
                        string courriel = null;
                        if (!Lecteur.IsDBNull(3)) courriel = Lecteur.GetString(3);
                        string fonction = null;
                        if (!Lecteur.IsDBNull(4)) fonction = Lecteur.GetString(4);
                        string commentaire = null;
                        if (!Lecteur.IsDBNull(5)) commentaire = Lecteur.GetString(5);
                        // Constructor arguments follow the column order: 0 and 1 as ints, 2 as the
                        // name, then email, function, comment and the contact-type enum cast from
                        // column 6.
                        lstTels.Add(new RENSATIX.Comptabilite.Fournisseur.Contact(Lecteur.GetInt32(0), Lecteur.GetInt32(1), Lecteur.GetString(2), courriel, fonction, commentaire, (Parametre.TypeContact)Lecteur.GetInt16(6)));
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lstTels;
                }
            }

            /// <summary>
            /// Returns all contacts of all suppliers, each tagged with its supplier's display name.
            /// Unlike GetLstContactsParFournisseur, a NULL comment becomes an empty string here,
            /// and a NULL display name becomes string.Empty.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur.Contact> GetLstContactsAll()
            {
                using (Connexion cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    // The inner join drops any contact whose idfournisseur matches no supplier.
                    // nom_affichage comes after c.*, so it is read at index 7 only while
                    // fournisseur_s_contact has exactly seven columns (0 to 6); adding a column to
                    // that table would shift it.
                    command.CommandText = "select c.*,f.nom_affichage from fournisseur_s_contact as c join fournisseur_s as f on f.idfournisseur = c.idfournisseur;";
                    command.Connection.Open();
                    var Lecteur = command.ExecuteReader();
                    List<RENSATIX.Comptabilite.Fournisseur.Contact> lstTels = new List<RENSATIX.Comptabilite.Fournisseur.Contact>();
                    while (Lecteur.Read())
                    {
                        string courriel = null;
                        if (!Lecteur.IsDBNull(3)) courriel = Lecteur.GetString(3);
                        string fonction = null;
                        if (!Lecteur.IsDBNull(4)) fonction = Lecteur.GetString(4);
                        string commentaire = null;
                        // The else branch on the next line turns a NULL comment into "", so
                        // consumers of this list never see a null comment.
                        if (!Lecteur.IsDBNull(5)) commentaire = Lecteur.GetString(5);
                        else commentaire = "";
                        var contact = new RENSATIX.Comptabilite.Fournisseur.Contact(Lecteur.GetInt32(0), Lecteur.GetInt32(1), Lecteur.GetString(2), courriel, fonction, commentaire, (Parametre.TypeContact)Lecteur.GetInt16(6));
                        // Index 7 holds the joined nom_affichage; the guard covers suppliers whose
                        // display name is NULL.
                        if(!Lecteur.IsDBNull(7))
                        {
                            contact.NomAffichage = Lecteur.GetString(7);
                        }
                        else
                        {
                            // string.Empty rather than null, matching how the comment is handled
                            // above.
                            contact.NomAffichage = string.Empty;
                        }
                        // Each contact is added only after NomAffichage is set, so no list entry
                        // is left half-filled.
                        lstTels.Add(contact);
                    }
                    // Clearing the parameters is harmless here, since this query adds none.
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lstTels;
                }
            }
        }
    }
}
