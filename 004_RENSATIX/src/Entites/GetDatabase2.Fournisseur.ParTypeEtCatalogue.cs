/*
 * Reads suppliers and their related rows from MySQL into Comptabilite.Fournisseur objects and the
 * types nested in it. Every method uses the same steps on a MySqlCommand the caller passes in. It
 * adds parameters, sets CommandText, runs ExecuteReader and maps columns by position. It then
 * disposes the reader and clears the parameters. Because the command is shared, that last step
 * leaves it with no open reader and no parameters, so the next method can add the same parameter
 * names again. The column mapping relies on "select *" returning each table's columns in a fixed
 * order.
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
        public partial class Fournisseur
        {
            /// <summary>
            /// Returns every supplier whose type_fournisseur equals the given type, and only the
            /// active ones when seulementActif is true. If no row matches, the list is empty rather
            /// than null.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurParType(MySqlCommand commande, Comptabilite.Fournisseur.Type type, bool seulementActif)
            {
                // The enum is cast to int and sent as an Int16 parameter, so the enum values must
                // fit the small integer column.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                // When seulementActif is true, " and actif = 1" is added before the semicolon.
                // When it is false, an empty string is added and inactive suppliers are returned
                // too.
                commande.CommandText = string.Format("select * from fournisseur_s where type_fournisseur = @type{0};", seulementActif ? " and actif = 1" : string.Empty);

                MySqlDataReader dr = commande.ExecuteReader();
                List<Comptabilite.Fournisseur> lstFourn = new List<Comptabilite.Fournisseur>();
                while (dr.Read())
                {
                    // Columns 0 to 42 follow the column order of fournisseur_s. Adding or
                    // reordering a table column shifts every index below.
                    Comptabilite.Fournisseur fourn = new Comptabilite.Fournisseur(dr.GetInt32(0), dr.GetString(1));
                    fourn.Nom = dr.GetString(2);
                    fourn.Adresse = dr.GetString(3);
                    fourn.Ville = dr.GetString(4);
                    fourn.IdPays = dr.GetInt32(5);
                    fourn.IdProvince = dr.GetInt32(6);
                    fourn.CodePostal = dr.GetString(7);
                    // Only the columns guarded by IsDBNull may be NULL. The unguarded reads, such
                    // as columns 2 to 7 and 11 to 13, would throw if the database held NULL there.
                    if (!dr.IsDBNull(8)) fourn.CleTri = dr.GetString(8);
                    if (!dr.IsDBNull(9)) fourn.Courriel = dr.GetString(9);
                    if (!dr.IsDBNull(10)) fourn.SiteWeb = dr.GetString(10);
                    fourn.TypeFournisseur = (Comptabilite.Fournisseur.Type)dr.GetInt16(11);
                    fourn.Langue = (Parametre.Langue)dr.GetInt16(12);
                    // The flag is stored as a small integer. Convert.ToBoolean turns 0 into false
                    // and any other value into true.
                    fourn.Actif = Convert.ToBoolean(dr.GetInt16(13));
                    if (!dr.IsDBNull(14)) fourn.IdTaxeGroupe = dr.GetInt32(14);
                    if (!dr.IsDBNull(15)) fourn.IdTermePaiement = dr.GetInt32(15);
                    // IdPayable is read as Int16 and has no NULL guard, unlike the other Id
                    // columns next to it.
                    fourn.IdPayable = dr.GetInt16(16);
                    if (!dr.IsDBNull(17)) fourn.IdModePaiement = dr.GetInt32(17);
                    if (!dr.IsDBNull(18)) fourn.IdCompteAchat = dr.GetInt32(18);
                    if (!dr.IsDBNull(19)) fourn.IdPayeA = dr.GetInt32(19);
                    if (!dr.IsDBNull(20)) fourn.NumeroTPS = dr.GetString(20);
                    if (!dr.IsDBNull(21)) fourn.NumeroTVQ = dr.GetString(21);
                    if (!dr.IsDBNull(22)) fourn.LimiteAchat = dr.GetDecimal(22);
                    fourn.DesactiverCourrielAutomatique = Convert.ToBoolean(dr.GetInt16(23));
                    if (!dr.IsDBNull(24)) fourn.IdTypeFournisseurService = dr.GetInt32(24);
                    if (!dr.IsDBNull(25)) fourn.IdModeLivraison = dr.GetInt32(25);
                    if (!dr.IsDBNull(26)) fourn.IdVehicule = dr.GetInt32(26);
                    if (!dr.IsDBNull(27)) fourn.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)dr.GetInt16(27);
                    if (!dr.IsDBNull(28)) fourn.NumeroIdentification = dr.GetString(28);
                    if (!dr.IsDBNull(29)) fourn.NumeroRBQ = dr.GetString(29);
                    if (!dr.IsDBNull(30)) fourn.NumeroCCQ = dr.GetString(30);
                    if (!dr.IsDBNull(31)) fourn.NumeroNEQ = dr.GetString(31);
                    if (!dr.IsDBNull(32)) fourn.Escompte = dr.GetDecimal(32);
                    if (!dr.IsDBNull(33)) fourn.InstitutionDD = dr.GetString(33);
                    if (!dr.IsDBNull(34)) fourn.SuccursaleDD = dr.GetString(34);
                    if (!dr.IsDBNull(35)) fourn.CompteDD = dr.GetString(35);
                    if (!dr.IsDBNull(36)) fourn.EscompteCoutImport = dr.GetDecimal(36);
                    if (!dr.IsDBNull(37)) fourn.MargePrixImport = dr.GetDecimal(37);
                    if (!dr.IsDBNull(38)) fourn.NomAffichage = dr.GetString(38);
                    if (!dr.IsDBNull(39)) fourn.Commentaire = dr.GetString(39);
                    // The schedule type and IdDevise are read without a NULL check, so every row
                    // must have values for columns 40 and 41.
                    fourn.TypeHoraire = (InstallationAssignation.Type)dr.GetInt16(40);
                    fourn.IdDevise = dr.GetInt32(41);
                    if (!dr.IsDBNull(42)) fourn.CouleurHoraire = dr.GetString(42);

                    lstFourn.Add(fourn);
                }
                // The reader is disposed before the parameters are cleared, so that the shared
                // command can run another query afterwards.
                dr.Dispose();
                commande.Parameters.Clear();

                return lstFourn;
            }

            /// <summary>
            /// Returns suppliers of the service or employee type. A supplier qualifies either when
            /// no usager row points to it, or when a linked usager row has a type_employe equal to
            /// one of the three numeric values bound below. Rows come back with an extra display
            /// name column.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServiceEtEmployeHoraire(MySqlCommand commande, bool seulementActif)
            {
                commande.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.fournisseurService;
                commande.Parameters.Add("@typeEmp", MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.employe;
                // These three values are compared with u.type_employe in the WHERE clause. They
                // are bound as parameters, not taken from an enum.
                commande.Parameters.Add("@livreur", MySqlDbType.Int16).Value = 3;
                commande.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = 5;
                commande.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = 4;
                // The left join keeps suppliers that have no usager row: u.id is then NULL and the
                // first condition passes. With seulementActif, both the supplier and any linked
                // user must be active. The "u.id is null" branch lets suppliers without a user
                // stay in the result.
                commande.CommandText = string.Format("select f.*,ifnull(f.nom_affichage,f.nom) from fournisseur_s as f left join usager as u on u.idfournisseurservice = f.idfournisseur where (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) and (f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp){0};", seulementActif ? " and f.actif = 1 and (u.id is null or u.actif = 1)" : string.Empty);

                MySqlDataReader dr = commande.ExecuteReader();
                List<Comptabilite.Fournisseur> lstFourn = new List<Comptabilite.Fournisseur>();
                while (dr.Read())
                {
                    Comptabilite.Fournisseur fourn = new Comptabilite.Fournisseur(dr.GetInt32(0), dr.GetString(1));
                    fourn.Nom = dr.GetString(2);
                    fourn.Adresse = dr.GetString(3);
                    fourn.Ville = dr.GetString(4);
                    fourn.IdPays = dr.GetInt32(5);
                    fourn.IdProvince = dr.GetInt32(6);
                    fourn.CodePostal = dr.GetString(7);
                    if (!dr.IsDBNull(8)) fourn.CleTri = dr.GetString(8);
                    if (!dr.IsDBNull(9)) fourn.Courriel = dr.GetString(9);
                    if (!dr.IsDBNull(10)) fourn.SiteWeb = dr.GetString(10);
                    fourn.TypeFournisseur = (Comptabilite.Fournisseur.Type)dr.GetInt16(11);
                    fourn.Langue = (Parametre.Langue)dr.GetInt16(12);
                    fourn.Actif = Convert.ToBoolean(dr.GetInt16(13));
                    if (!dr.IsDBNull(14)) fourn.IdTaxeGroupe = dr.GetInt32(14);
                    if (!dr.IsDBNull(15)) fourn.IdTermePaiement = dr.GetInt32(15);
                    fourn.IdPayable = dr.GetInt16(16);
                    if (!dr.IsDBNull(17)) fourn.IdModePaiement = dr.GetInt32(17);
                    if (!dr.IsDBNull(18)) fourn.IdCompteAchat = dr.GetInt32(18);
                    if (!dr.IsDBNull(19)) fourn.IdPayeA = dr.GetInt32(19);
                    if (!dr.IsDBNull(20)) fourn.NumeroTPS = dr.GetString(20);
                    if (!dr.IsDBNull(21)) fourn.NumeroTVQ = dr.GetString(21);
                    if (!dr.IsDBNull(22)) fourn.LimiteAchat = dr.GetDecimal(22);
                    fourn.DesactiverCourrielAutomatique = Convert.ToBoolean(dr.GetInt16(23));
                    if (!dr.IsDBNull(24)) fourn.IdTypeFournisseurService = dr.GetInt32(24);
                    if (!dr.IsDBNull(25)) fourn.IdModeLivraison = dr.GetInt32(25);
                    if (!dr.IsDBNull(26)) fourn.IdVehicule = dr.GetInt32(26);
                    if (!dr.IsDBNull(27)) fourn.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)dr.GetInt16(27);
                    if (!dr.IsDBNull(28)) fourn.NumeroIdentification = dr.GetString(28);
                    if (!dr.IsDBNull(29)) fourn.NumeroRBQ = dr.GetString(29);
                    if (!dr.IsDBNull(30)) fourn.NumeroCCQ = dr.GetString(30);
                    if (!dr.IsDBNull(31)) fourn.NumeroNEQ = dr.GetString(31);
                    if (!dr.IsDBNull(32)) fourn.Escompte = dr.GetDecimal(32);
                    if (!dr.IsDBNull(33)) fourn.InstitutionDD = dr.GetString(33);
                    if (!dr.IsDBNull(34)) fourn.SuccursaleDD = dr.GetString(34);
                    if (!dr.IsDBNull(35)) fourn.CompteDD = dr.GetString(35);
                    if (!dr.IsDBNull(36)) fourn.EscompteCoutImport = dr.GetDecimal(36);
                    if (!dr.IsDBNull(37)) fourn.MargePrixImport = dr.GetDecimal(37);
                    if (!dr.IsDBNull(38)) fourn.NomAffichage = dr.GetString(38);
                    if (!dr.IsDBNull(39)) fourn.Commentaire = dr.GetString(39);
                    fourn.TypeHoraire = (InstallationAssignation.Type)dr.GetInt16(40);
                    fourn.IdDevise = dr.GetInt32(41);
                    if (!dr.IsDBNull(42)) fourn.CouleurHoraire = dr.GetString(42);
                    // Column 43 is the added ifnull(nom_affichage, nom). When nom_affichage is
                    // NULL and nom is "Tremblay", AffichageHoraire becomes "Tremblay". Otherwise
                    // it becomes the display name.
                    fourn.AffichageHoraire = dr.GetString(43);
                    lstFourn.Add(fourn);
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return lstFourn;
            }

            /// <summary>
            /// Returns all telephone rows for one supplier id. The list is empty when none exist.
            /// </summary>
            public List<Comptabilite.Fournisseur.Telephone> GetLstTelephonesParFournisseur(MySqlCommand commande, int idFourn)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                commande.CommandText = "select * from fournisseur_s_telephone where idfournisseur = @idFourn;";

                MySqlDataReader dr = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.Telephone> lstTelephones = new List<Comptabilite.Fournisseur.Telephone>();
                while (dr.Read())
                {
                    // The extension column may be NULL, in which case null is passed to the
                    // constructor, not an empty string.
                    string poste = null;
                    if (!dr.IsDBNull(3)) poste = dr.GetString(3);

                    // Arguments are given by position: row id, supplier id, number, extension and
                    // phone type. The phone type is cast from the Int16 in column 4.
                    lstTelephones.Add(new Comptabilite.Fournisseur.Telephone(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), poste, (Parametre.TypeTelephone)dr.GetInt16(4)));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstTelephones;
            }

            /// <summary>
            /// Returns all contact rows for one supplier. First name, e-mail and note may be NULL
            /// and are passed as null.
            /// </summary>
            public List<Comptabilite.Fournisseur.Contact> GetLstContactsParFournisseur(MySqlCommand commande, int idFourn)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                commande.CommandText = "select * from fournisseur_s_contact where idfournisseur = @idFourn;";

                MySqlDataReader dr = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.Contact> lstContacts = new List<Comptabilite.Fournisseur.Contact>();
                while (dr.Read())
                {
                    string prenom = null;
                    if (!dr.IsDBNull(3)) prenom = dr.GetString(3);
                    string courriel = null;
                    if (!dr.IsDBNull(4)) courriel = dr.GetString(4);
                    string note = null;
                    if (!dr.IsDBNull(5)) note = dr.GetString(5);

                    // Column 2 is read without a NULL check, while columns 3 to 5 are optional.
                    // Column 6 becomes the contact type.
                    lstContacts.Add(new Comptabilite.Fournisseur.Contact(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), prenom, courriel, note, (Parametre.TypeContact)dr.GetInt16(6)));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstContacts;
            }

            /// <summary>
            /// Joins every note flagged afficher_facturation = 1 for the supplier into one string
            /// separated by spaces. It returns an empty string when there is none.
            /// </summary>
            public string GetNoteALaFacturation(MySqlCommand commande, int idFourn)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                commande.CommandText = "select note from fournisseur_s_note where idfournisseur = @idFourn and afficher_facturation = 1;";

                MySqlDataReader dr = commande.ExecuteReader();
                string note = string.Empty;
                while (dr.Read())
                {
                    // Each doubled backslash becomes a single one. For rows "a\\b" and "c" the
                    // result is "a\b c". Because the test is IsNullOrWhiteSpace, a first note made
                    // only of spaces is replaced by the next note instead of being kept.
                    if (string.IsNullOrWhiteSpace(note)) note = dr.GetString(0).Replace(@"\\", @"\");
                    else note += string.Format(" {0}", dr.GetString(0).Replace(@"\\", @"\"));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return note;
            }

            /// <summary>
            /// Returns the supplier's delivery setting, or null when fournisseur_s_livraison has no
            /// row for that id.
            /// </summary>
            public Comptabilite.Fournisseur.FournisseurLivraison GetFournisseurLivraisonParIdFournisseur(MySqlCommand commande, int idfournisseur)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idfournisseur;
                commande.CommandText = "select * from fournisseur_s_livraison where idfournisseur = @idFourn;";

                MySqlDataReader dr = commande.ExecuteReader();
                Comptabilite.Fournisseur.FournisseurLivraison fournLivr = null;
                // Only the first row is read. Any further rows for the same supplier are ignored.
                if (dr.Read()) 
                {
                    // Column 1 is a small integer flag: 0 gives false and any other value gives
                    // true.
                    fournLivr = new Comptabilite.Fournisseur.FournisseurLivraison(dr.GetInt32(0), Convert.ToBoolean(dr.GetInt16(1)));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return fournLivr;
            }

            /// <summary>
            /// Returns true when at least one availability row for the service supplier covers the
            /// given day and has bloquer_horaire = 1.
            /// </summary>
            public bool EstNonDisponibleEtHoraireBloque( MySqlCommand commande,int idFs, DateTime date)
            {
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                // Only the date part is sent, so the time of day in the argument has no effect.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                // Both ends of the range are inclusive and compared as dates. A period running
                // from day D to day D+2 blocks D, D+1 and D+2. LIMIT 1 stops the search at the
                // first match.
                commande.CommandText = "SELECT * FROM disponibilite WHERE IdFournisseurService=@idFs and date(@date) >= date(datedebut) and date(@date) <= date(datefin) and bloquer_horaire = 1 limit 1;";
                MySqlDataReader dr = commande.ExecuteReader();
                // Only whether a row exists matters here. No column is read.
                var retour = dr.HasRows;
                dr.Dispose();
                commande.Parameters.Clear();
                return retour;
            }


            /// <summary>
            /// Returns the catalogue configuration of one supplier, or null when it has none.
            /// </summary>
            public Comptabilite.Fournisseur.CatalogueFournisseur GetConfigurationCatalogueFournisseur(MySqlCommand commande, int idfournisseur)
            {
                commande.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = idfournisseur;
                commande.CommandText = "select * from fournisseur_s_catalogue where idfournisseur = @idfournisseur;";

                MySqlDataReader dr = commande.ExecuteReader();
                Comptabilite.Fournisseur.CatalogueFournisseur catalogueFourn = null;
                if (dr.Read())
                {
                    // Columns 4 to 7 may be NULL and become empty strings, so the catalogue object
                    // never gets null for these four values. Columns 1 and 3 are read without a
                    // check.
                    string adrServeurFTP = !dr.IsDBNull(4) ? dr.GetString(4) : string.Empty;
                    string nomServeurFTP = !dr.IsDBNull(5) ? dr.GetString(5) : string.Empty;
                    string mdpServeurFTP = !dr.IsDBNull(6) ? dr.GetString(6) : string.Empty;
                    string cheminRelatifMedia = !dr.IsDBNull(7) ? dr.GetString(7) : string.Empty;

                    catalogueFourn = new Comptabilite.Fournisseur.CatalogueFournisseur(dr.GetInt32(0), dr.GetString(1), 
                        (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)dr.GetInt16(2), dr.GetString(3),
                        adrServeurFTP, nomServeurFTP, mdpServeurFTP, cheminRelatifMedia);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return catalogueFourn;
            }

            /// <summary>
            /// Returns one catalogue configuration for a catalogue supplier type, or null when no
            /// row has that type.
            /// </summary>
            public Comptabilite.Fournisseur.CatalogueFournisseur GetConfigurationCatalogueFournisseurParType(MySqlCommand commande, string compagnie, Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType type)
            {
                Comptabilite.Fournisseur.CatalogueFournisseur catalogueFourn = null;

                commande.Parameters.Add("@typeFournisseur", MySqlDbType.Int16).Value = type;
                // The @compagnie parameter is bound whenever compagnie is not blank, even for
                // types where the SQL does not use it.
                if (!string.IsNullOrWhiteSpace(compagnie)) commande.Parameters.Add("@compagnie", MySqlDbType.String).Value = compagnie;
                commande.CommandText = "select * from fournisseur_s_catalogue where type_fournisseur = @typeFournisseur ";
                // The company filter applies only to the interne type with a non-blank company.
                // For any other type, every row of that type is read whatever compagnie holds.
                if (type == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.interne && !string.IsNullOrWhiteSpace(compagnie)) 
                    commande.CommandText += " and db_compagnie = @compagnie;";

                MySqlDataReader dr = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.CatalogueFournisseur> lstFournisseursType = new List<Comptabilite.Fournisseur.CatalogueFournisseur>();
                while (dr.Read())
                {
                    string adrServeurFTP = !dr.IsDBNull(4) ? dr.GetString(4) : string.Empty;
                    string nomServeurFTP = !dr.IsDBNull(5) ? dr.GetString(5) : string.Empty;
                    string mdpServeurFTP = !dr.IsDBNull(6) ? dr.GetString(6) : string.Empty;
                    string cheminRelatifMedia = !dr.IsDBNull(7) ? dr.GetString(7) : string.Empty;
                    lstFournisseursType.Add(new Comptabilite.Fournisseur.CatalogueFournisseur(dr.GetInt32(0), dr.GetString(1),
                        (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)dr.GetInt16(2), dr.GetString(3),
                        adrServeurFTP, nomServeurFTP, mdpServeurFTP, cheminRelatifMedia));

                }

                // When several rows match, the last one read is returned. With no matching rows,
                // the result stays null.
                if (lstFournisseursType.Count > 0) catalogueFourn = lstFournisseursType.Last();

                dr.Dispose();
                commande.Parameters.Clear();
                return catalogueFourn;
            }

            /// <summary>
            /// Returns every catalogue configuration row. The query asks for one row per pair of
            /// type_fournisseur and db_compagnie values.
            /// </summary>
            public List<Comptabilite.Fournisseur.CatalogueFournisseur> GetLstConfigurationCatalogueFournisseur(MySqlCommand commande)
            {
                // This method uses no parameters, so only CommandText is set before the query
                // runs.
                commande.CommandText = "select * from fournisseur_s_catalogue group by type_fournisseur, db_compagnie;";

                MySqlDataReader dr = commande.ExecuteReader();

                List<Comptabilite.Fournisseur.CatalogueFournisseur> lstCatalogueFourn = new List<Comptabilite.Fournisseur.CatalogueFournisseur>();
                while (dr.Read())
                {
                    string adrServeurFTP = !dr.IsDBNull(4) ? dr.GetString(4) : string.Empty;
                    string nomServeurFTP = !dr.IsDBNull(5) ? dr.GetString(5) : string.Empty;
                    string mdpServeurFTP = !dr.IsDBNull(6) ? dr.GetString(6) : string.Empty;
                    string cheminRelatifMedia = !dr.IsDBNull(7) ? dr.GetString(7) : string.Empty;

                    lstCatalogueFourn.Add(new Comptabilite.Fournisseur.CatalogueFournisseur(dr.GetInt32(0), dr.GetString(1),
                        (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)dr.GetInt16(2), dr.GetString(3),
                        adrServeurFTP, nomServeurFTP, mdpServeurFTP, cheminRelatifMedia));
                }
                dr.Dispose();
                // No parameters were added, but the command is still cleared to keep the same end
                // state as the other methods.
                commande.Parameters.Clear();
                return lstCatalogueFourn;
            }

        }
    }
}
